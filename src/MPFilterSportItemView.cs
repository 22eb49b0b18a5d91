using strange.extensions.mediation.impl;

public class MPFilterSportItemView : View
{
}
