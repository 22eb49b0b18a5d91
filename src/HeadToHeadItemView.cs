using strange.extensions.mediation.impl;

public class HeadToHeadItemView : View
{
}
