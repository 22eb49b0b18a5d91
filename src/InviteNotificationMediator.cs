using strange.extensions.mediation.impl;

/// <summary>
/// An invite card of the in-app notifications.
/// </summary>
public class InviteNotificationMediator : Mediator
{
    /// <summary>
    /// Sends the card away, as a swipe does.
    /// </summary>
    public void HideInviteNotification()
    {
        gameObject.SendMessage("HideItemNotification");
    }
}
