using strange.extensions.mediation.impl;

public class FriendsMenuView : View
{
}
