using strange.extensions.mediation.impl;

public class HeadToHeadContainerView : View
{
}
