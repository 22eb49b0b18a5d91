using strange.extensions.mediation.impl;

public class StandingsItemView : View
{
}
