using strange.extensions.mediation.impl;

public class CreateRoomView : View
{
}
