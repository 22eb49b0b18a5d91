using strange.extensions.mediation.impl;

public class RoomMatchesView : View
{
}
