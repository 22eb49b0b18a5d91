using strange.extensions.mediation.impl;

public class BravestBettersItemView : View
{
}
