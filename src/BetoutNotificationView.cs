/// <summary>
/// A card about a match: a bet's result, a match starting or ended, a real bet to follow.
/// </summary>
public class BetoutNotificationView : NotificationItemView
{
}
