using strange.extensions.mediation.impl;

public class InviteFriendItemView : View
{
}
