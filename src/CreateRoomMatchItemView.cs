using strange.extensions.mediation.impl;

public class CreateRoomMatchItemView : View
{
}
