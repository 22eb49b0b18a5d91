/*
 * Wires the room people popup. OnRegister gives the room model the view, hooks its close, side and
 * row signals, and starts it closed. Tapping a side stores that side on the model and then
 * dispatches the show signal.
 */
using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// The room people popup: known to the room model, hidden until shown; its side tabs list that
/// side's players, two to a row.
/// </summary>
public class RoomPeopelsMediator : Mediator
{
    [Inject]
    public RoomPeopelsView View { get; set; }

    [Inject]
    public RoomDetailesModel RoomDetailesModel { get; set; }

    [Inject]
    public ShowRoomPeopelsSignal ShowRoomPeopelsSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();
        RoomDetailesModel.RoomPeopelsView = View;
        View.CloseSignal.AddListener(View.CloseView);
        View.SelectBetsSideSignal.AddListener(SelectSide);
        View.InitBettersContainer.AddListener(FillRow);
        View.CloseView();
    }

    public override void OnRemove()
    {
        View.CloseSignal.RemoveListener(View.CloseView);
        View.SelectBetsSideSignal.RemoveListener(SelectSide);
        View.InitBettersContainer.RemoveListener(FillRow);
    }

    private void SelectSide(SelectedOddSideEnum side)
    {
        RoomDetailesModel.SelectedBetSide = side;
        ShowRoomPeopelsSignal.Dispatch();
    }

    private void FillRow(BettersView row, int index)
    {
        var betters = RoomDetailesModel.Betters;
        // Row i gets betters 2i and 2i+1, so row 1 gets the third and fourth. Past the end,
        // ElementAtOrDefault passes the default value instead of throwing.
        row.Fill(betters.ElementAtOrDefault(2 * index), betters.ElementAtOrDefault(2 * index + 1));
    }
}
