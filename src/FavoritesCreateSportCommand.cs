/*
 * Builds one favorites sport item per filter under the favorites sport container, then dispatches
 * FavoritesCreatingSportFinishedSignal once every item exists.
 */
using System.Linq;
using UnityEngine;
using strange.extensions.command.impl;
using Assets.Scripts.IOC.Signal;

public class FavoritesCreateSportCommand : Command 
{
	[Inject]
	public FilterModel FilterModel { get; set; }
	
	[Inject]
	public FavoritesModel FavoritesModel { get; set; }

	[Inject]
	public FavoritesCreatingSportFinishedSignal FavoritesCreatingSportFinishedSignal { get; set; }

	
	#region implemented abstract members of Command
	public override void Execute () 
	{
		CreateFavoritesSport();
		FavoritesCreatingSportFinishedSignal.Dispatch();
	}
	#endregion

	void CreateFavoritesSport()
	{
		var allSports = GetAllSports();
		foreach (var sport in allSports)
		{
			// The prefab is loaded from Resources on every pass, and NGUITools.AddChild
			// instantiates it under SportContainer; two filters with the same sport give two
			// items.
			var favoritesSportItem = NGUITools.AddChild(FavoritesModel.SportContainer.gameObject, (GameObject)Resources.Load("SideMenu/Favorites/FavoritesSportItem"));

			var sportIcon = favoritesSportItem.GetComponent<UISprite>();
			var newSprite = sportIcon.atlas.GetSprite(sport.SportId + "_sport");
			// The icon switches to "<SportId>_sport" only when the atlas has that sprite;
			// otherwise the prefab's own sprite stays.
			if(newSprite != null)
			{
				sportIcon.spriteName = sport.SportId + "_sport";
			}
			favoritesSportItem.name = sport.SportName;
		}
	}

	System.Collections.Generic.List<SportModel> GetAllSports()
	{
		return FilterModel.AllFilters.Select(f => f.FilterSportType).ToList();
	}
}
