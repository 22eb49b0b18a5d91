using strange.extensions.mediation.impl;

public class AthleteView : View
{
}
