using strange.extensions.mediation.impl;

public class LuckyAnimationView : View
{
}
