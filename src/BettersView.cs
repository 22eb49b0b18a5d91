using strange.extensions.mediation.impl;

public class BettersView : View
{
}
