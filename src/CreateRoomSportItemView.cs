using strange.extensions.mediation.impl;

public class CreateRoomSportItemView : View
{
}
