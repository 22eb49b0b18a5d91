/// <summary>
/// The friends pages of the initial screen: the side menu's friends view in another place.
/// </summary>
public class InitialFriendsMenuView : FriendsMenuView
{
}
