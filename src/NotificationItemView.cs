using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// An in-app notification card: its text; a tap, a swipe past its width (SwipeNotificationController)
/// or a sixth card sends it away.
/// </summary>
public class NotificationItemView : View
{
    [Inject]
    public PopUpNotificationModel PopUpNotificationModel { get; set; }

    public Signal TapSignal = new Signal();

    public string RoomId { get; private set; }

    public void Init(string text, string roomId)
    {
        RoomId = roomId;
        transform.FindChild("Text").GetComponent<UILabel>().text = text;
        PopUpNotificationModel.AddNotification(gameObject);
        PopUpNotificationModel.GridNotifications.Reposition();
    }

    void OnClick()
    {
        TapSignal.Dispatch();
        HideItemNotification();
    }

    public void HideItemNotification()
    {
        PopUpNotificationModel.ClearNotification(gameObject);
        Destroy(gameObject);
    }
}
