using strange.extensions.mediation.impl;

/// <summary>
/// The multiplayer sport bar.
/// </summary>
public class MPFilterSportContainerView : View
{
}
