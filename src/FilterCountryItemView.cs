using strange.extensions.mediation.impl;

public class FilterCountryItemView : View
{
}
