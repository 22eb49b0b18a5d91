using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// A sport item was tapped: its countries are offered and its matches loaded.
/// </summary>
public class FilterSelectSportCommand : Command
{
    [Inject]
    public FilterSportItemView Item { get; set; }

    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public FilterCreateCountrySignal FilterCreateCountrySignal { get; set; }

    [Inject]
    public ReloadCarouselMatchesSignal ReloadCarouselMatchesSignal { get; set; }

    public override void Execute()
    {
        FilterModel.ActiveSport = Item.Sport;
        FilterModel.ActiveCountry = null;
        FilterModel.ActiveLeague = null;
        FilterCreateCountrySignal.Dispatch();
        ReloadCarouselMatchesSignal.Dispatch();
    }
}
