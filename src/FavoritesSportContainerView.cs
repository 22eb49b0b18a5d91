using strange.extensions.mediation.impl;

/// <summary>
/// The favourites' bar of sport items.
/// </summary>
public class FavoritesSportContainerView : View
{
}
