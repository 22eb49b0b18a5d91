using strange.extensions.mediation.impl;

/// <summary>
/// A cash-out card of the in-app notifications.
/// </summary>
public class BetoutNotificationMediator : Mediator
{
    /// <summary>
    /// Sends the card away, as a swipe does.
    /// </summary>
    public void HideBetoutNotification()
    {
        gameObject.SendMessage("HideItemNotification");
    }
}
