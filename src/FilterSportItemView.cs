using strange.extensions.mediation.impl;

public class FilterSportItemView : View
{
}
