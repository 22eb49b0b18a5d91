using strange.extensions.mediation.impl;

public class LastGameView : View
{
}
