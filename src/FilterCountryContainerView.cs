using strange.extensions.mediation.impl;

public class FilterCountryContainerView : View
{
}
