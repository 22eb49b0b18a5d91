using strange.extensions.mediation.impl;

public class BetInContainerView : View
{
}
