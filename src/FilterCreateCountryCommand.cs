using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Rebuilds the country filter bar for the active sport: "all countries", then the countries of
/// its leagues, "International" first. The league bar is emptied.
/// </summary>
public class FilterCreateCountryCommand : Command
{
    [Inject]
    public FilterModel FilterModel { get; set; }

    public override void Execute()
    {
        FilterModel.CountryContainer.Clear();
        FilterModel.LeagueContainer.Clear();

        var sport = FilterModel.AllFilters.FirstOrDefault(f => f.FilterSportType.SportId == FilterModel.ActiveSport.SportId);
        if (sport == null)
        {
            return;
        }

        var countries = sport.FilterLeagues.Select(l => l.LeagueCountry).Distinct()
            .OrderBy(c => c.CountryName != FilterConstants.FIRST_COUNTRY).ThenBy(c => c.CountryName);
        foreach (var country in new[] { new CountryModel { CountryName = FilterConstants.ALL_COUNTRIES } }.Concat(countries))
        {
            FilterModel.CountryContainer.AddItem().GetComponent<FilterCountryItemView>().Init(country);
        }
    }
}
