using strange.extensions.mediation.impl;

public class NoMatchesMessageView : View
{
}
