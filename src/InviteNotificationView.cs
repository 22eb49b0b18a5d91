/// <summary>
/// A card about a room: an invite or a join; its tap opens the room.
/// </summary>
public class InviteNotificationView : NotificationItemView
{
}
