using strange.extensions.mediation.impl;

public class FilterLeagueItemView : View
{
}
