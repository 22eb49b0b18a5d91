/*
 * Rebuilds the multiplayer sport filter bar. It dispatches the destroy-sports signal, then adds
 * one FilterSportItem prefab per sport under the sport container, with the all-sports entry first.
 * It stores the views on the container and repositions it. Finally it sets the live match status
 * filter, clicks Live programmatically and selects the all-sports item.
 */
using Assets.Scripts.IOC.Signal;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using strange.extensions.command.impl;

public class MPFilterCreateSportCommand : Command
{
    [Inject]
    public MPFilterModel FilterModel { get; set; }

    [Inject]
    public MPFilterDestroySportsSignal FilterDestroySportsSignal { get; set; }

    [Inject]
    public MPFilterSportOnClickSignal FilterSportOnClickSignal { get; set; }

    [Inject]
    public MPFilterClickOnLiveProgrammaticallySignal FilterClickOnLiveProgrammaticallySignal { get; set; }

    public override void Execute()
    {
        FilterDestroySportsSignal.Dispatch();
        CreateSportsItems();
    }

    private void CreateSportsItems()
    {
        List<MPFilterSportItemView> sports = new List<MPFilterSportItemView>();
        List<SportModel> allSports = GetAllSports();
        foreach (SportModel sport in allSports)
        {
           

            // The prefab is loaded from Resources on each pass of the loop and added as a child
            // through NGUITools.
            GameObject sportItem = NGUITools.AddChild(FilterModel.SportContainer.gameObject, Resources.Load<GameObject>("FilterMenu/FilterSportItem"));
            MPFilterSportItemView sportItemView = sportItem.GetComponent<MPFilterSportItemView>();
            if (sportItemView == null)
                sportItemView = sportItem.AddComponent<MPFilterSportItemView>();

            sportItemView.Init();
            // The second argument is the sport id with "_sport" appended; for example, id 4 gives
            // "4_sport".
            sportItemView.SetSport(sport.SportName, sport.SportId + "_sport");
            sports.Add(sportItemView);
        }

        FilterModel.SportContainer.RepositionSportFilter();

        FilterModel.SportContainer.sportViews = sports;

        // First() is the all-sports item because GetAllSports inserts it at index 0, so the list
        // is never empty here.
        var itemAll = sports.First();
        FilterModel.ChangeMatchStatusFilter(GetMatchesByFilterMatchStatusEnum.Live);
        FilterClickOnLiveProgrammaticallySignal.Dispatch();
        FilterSportOnClickSignal.Dispatch(itemAll);
    }

    private List<SportModel> GetAllSports()
    {
        List<SportModel> sports = FilterModel.AllFilters.Select(f => f.FilterSportType).ToList();
        // Inserted at the front so the all-sports entry is the first item and the one selected by
        // default below.
        sports.Insert(0, FilterConstants.ALL_SPORTS);
        return sports;
    }
}
