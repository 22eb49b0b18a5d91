using strange.extensions.mediation.impl;

public class MatchItemView : View
{
}
