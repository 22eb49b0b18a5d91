using strange.extensions.mediation.impl;

/// <summary>
/// The multiplayer country bar.
/// </summary>
public class MPFilterCountryContainerView : View
{
}
