/*
 * Binds one room-list item to the rest of the game. The view's timer drives its clock text and
 * turns the live timer off when it runs empty. A click looks the room up among the filter model's
 * current rooms and dispatches it for the details screen. Score updates raised inside the view are
 * forwarded to the global tennis score signal.
 */
using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// A room of the room list: it shows its clock and tennis score, and its tap opens the room's
/// details.
/// </summary>
public class MPRoomItemMediator : Mediator
{
    [Inject]
    public MPRoomItemView View { get; set; }

    [Inject]
    public MPFilterModel MPFilterModel { get; set; }

    [Inject]
    public ShowRoomDetailsSignal ShowRoomDetailsSignal { get; set; }

    [Inject]
    public TennisScoreViewUpdateSignal TennisScoreViewUpdateSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();
        View.timer.TimerEvent.AddListener(View.SetTimers);
        View.timer.EmptyTimerSignal.AddListener(View.DisableLiveTimer);
        View.OnClickSignal.AddListener(ShowRoomDetails);
        View.InternalUpdateScoreSignal.AddListener(TennisScoreViewUpdateSignal.Dispatch);
    }

    public override void OnRemove()
    {
        View.timer.TimerEvent.RemoveListener(View.SetTimers);
        View.timer.EmptyTimerSignal.RemoveListener(View.DisableLiveTimer);
        View.OnClickSignal.RemoveListener(ShowRoomDetails);
        View.InternalUpdateScoreSignal.RemoveListener(TennisScoreViewUpdateSignal.Dispatch);
    }

    private void ShowRoomDetails()
    {
        // First throws InvalidOperationException when no current room has this view's room id.
        ShowRoomDetailsSignal.Dispatch(MPFilterModel.CurrentRooms.First(room => room.RoomId == View.RoomId));
    }
}
