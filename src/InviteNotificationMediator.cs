using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// An invite card of the in-app notifications: its tap opens the room.
/// </summary>
public class InviteNotificationMediator : Mediator
{
    [Inject] public InviteNotificationView View { get; set; }
    [Inject] public GetExtendedRoomDetailsCommandSignal GetExtendedRoomDetailsCommandSignal { get; set; }

    public override void OnRegister()
    {
        View.TapSignal.AddListener(OpenRoom);
    }

    public override void OnRemove()
    {
        View.TapSignal.RemoveListener(OpenRoom);
    }

    void OpenRoom()
    {
        GetExtendedRoomDetailsCommandSignal.Dispatch(View.RoomId);
    }

    /// <summary>
    /// Sends the card away, as a swipe does.
    /// </summary>
    public void HideInviteNotification()
    {
        gameObject.SendMessage("HideItemNotification");
    }
}
