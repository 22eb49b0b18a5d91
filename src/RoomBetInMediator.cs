/*
 * Shows the join panel with the selected room's coin and golden ball stakes, and hides it on its
 * own signal. A side button first stores the side on the room details model and then dispatches
 * the join signal, so the side is already set when the join listeners run.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Opens the join panel for the selected room; the side tapped is the side the player joins on.
/// </summary>
public class RoomBetInMediator : Mediator
{
    [Inject]
    public RoomBetInView View { get; set; }

    [Inject]
    public RoomDetailesModel RoomDetailesModel { get; set; }

    [Inject]
    public ShowRoomBetInSignal ShowRoomBetInSignal { get; set; }

    [Inject]
    public HideRoomBetInSignal HideRoomBetInSignal { get; set; }

    [Inject]
    public JoinMultiplayerRoomSignal JoinMultiplayerRoomSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();
        View.JoinSideSignal.AddListener(Join);
        ShowRoomBetInSignal.AddListener(Show);
        HideRoomBetInSignal.AddListener(View.Hide);
    }

    public override void OnRemove()
    {
        View.JoinSideSignal.RemoveListener(Join);
        ShowRoomBetInSignal.RemoveListener(Show);
        HideRoomBetInSignal.RemoveListener(View.Hide);
    }

    private void Show()
    {
        var room = RoomDetailesModel.SelectedRoomModel;
        // The draw button is shown only when the room's match has an active draw.
        View.Show(room.RoomStake, room.RoomGoldenBallStake, room.RoomMatch.IsActiveDraw);
    }

    private void Join(SelectedOddSideEnum side)
    {
        RoomDetailesModel.SelectedBetSide = side;
        JoinMultiplayerRoomSignal.Dispatch();
    }
}
