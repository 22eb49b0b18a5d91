using strange.extensions.mediation.impl;

public class FriendsPageView : View
{
}
