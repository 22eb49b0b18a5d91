using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Offers the countries of the active sport; with all sports there are none to offer.
/// </summary>
public class MPFilterCreateCountryCommand : Command
{
    [Inject]
    public MPFilterModel MPFilterModel { get; set; }

    [Inject]
    public MPFilterDestroyCountrySignal MPFilterDestroyCountrySignal { get; set; }

    [Inject]
    public MPFilterDestroyLeagueSignal MPFilterDestroyLeagueSignal { get; set; }

    public override void Execute()
    {
        MPFilterDestroyCountrySignal.Dispatch();
        MPFilterDestroyLeagueSignal.Dispatch();
        if (MPFilterModel.ActiveSport == FilterConstants.ALL_SPORTS_NAME)
        {
            return;
        }
        foreach (var country in MPFilterModel.GetActiveCountries())
        {
            MPFilterModel.CountryContainer.AddCountry(country.CountryName);
        }
    }
}
