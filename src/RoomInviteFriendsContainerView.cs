using strange.extensions.mediation.impl;

public class RoomInviteFriendsContainerView : View
{
}
