using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Rebuilds the league filter bar for the active country: "all leagues", then its leagues of the
/// active sport. With no country the bar stays empty.
/// </summary>
public class FilterCreateLeagueCommand : Command
{
    [Inject]
    public FilterModel FilterModel { get; set; }

    public override void Execute()
    {
        FilterModel.LeagueContainer.Clear();
        if (FilterModel.ActiveCountry == null)
        {
            return;
        }

        var leagues = FilterModel.AllFilters.First(f => f.FilterSportType.SportId == FilterModel.ActiveSport.SportId)
            .FilterLeagues.Where(l => l.LeagueCountry.CountryId == FilterModel.ActiveCountry.CountryId);
        foreach (var league in new[] { FilterConstants.ALL_LEAGUES }.Concat(leagues))
        {
            FilterModel.LeagueContainer.AddItem().GetComponent<FilterLeagueItemView>().Init(league);
        }
    }
}
