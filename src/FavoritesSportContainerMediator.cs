using strange.extensions.mediation.impl;

/// <summary>
/// Makes the favourites' sport bar known to the favourites model, which fills it.
/// </summary>
public class FavoritesSportContainerMediator : Mediator
{
    [Inject]
    public FavoritesModel FavoritesModel { get; set; }

    public override void OnRegister()
    {
        FavoritesModel.SetSportContainer(this);
    }
}
