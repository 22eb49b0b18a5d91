/*
 * Holds the favourites sport container mediator. It is set through SetSportContainer and stays
 * null until then.
 */
using UnityEngine;

public class FavoritesModel
{
    FavoritesSportContainerMediator _sportContainer;

    public FavoritesSportContainerMediator SportContainer
    {
        get
        {
            return _sportContainer;
        }
    }

    internal void SetSportContainer(FavoritesSportContainerMediator sportContainer)
    {
        _sportContainer = sportContainer;
    }
}
