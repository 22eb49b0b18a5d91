using strange.extensions.mediation.impl;

public class FilterSportContainerView : View
{
}
