using strange.extensions.mediation.impl;

/// <summary>
/// The multiplayer league bar.
/// </summary>
public class MPFilterLeagueContainerView : View
{
}
