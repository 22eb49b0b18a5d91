using strange.extensions.mediation.impl;

public class InitialFriendsMenuView : View
{
}
