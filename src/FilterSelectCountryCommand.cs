using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// A country item was tapped: its leagues are offered and its matches loaded ("all countries"
/// clears the country).
/// </summary>
public class FilterSelectCountryCommand : Command
{
    [Inject]
    public FilterCountryItemView Item { get; set; }

    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public FilterCreateLeagueSignal FilterCreateLeagueSignal { get; set; }

    [Inject]
    public ReloadCarouselMatchesSignal ReloadCarouselMatchesSignal { get; set; }

    public override void Execute()
    {
        FilterModel.ActiveCountry = Item.Country.CountryName == FilterConstants.ALL_COUNTRIES ? null : Item.Country;
        FilterModel.ActiveLeague = null;
        FilterCreateLeagueSignal.Dispatch();
        ReloadCarouselMatchesSignal.Dispatch();
    }
}
