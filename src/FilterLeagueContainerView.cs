using strange.extensions.mediation.impl;

public class FilterLeagueContainerView : View
{
}
