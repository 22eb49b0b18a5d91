using strange.extensions.mediation.impl;

public class PopUpInfoContainerView : View
{
}
