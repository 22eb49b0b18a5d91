using strange.extensions.mediation.impl;

public class TennisScoreView : View
{
}
