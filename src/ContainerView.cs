using strange.extensions.mediation.impl;

public class ContainerView : View
{
}
