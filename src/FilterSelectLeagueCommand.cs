using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// A league item was tapped: its matches are loaded ("all leagues" clears the league).
/// </summary>
public class FilterSelectLeagueCommand : Command
{
    [Inject]
    public FilterLeagueItemView Item { get; set; }

    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public ReloadCarouselMatchesSignal ReloadCarouselMatchesSignal { get; set; }

    public override void Execute()
    {
        FilterModel.ActiveLeague = Item.League == FilterConstants.ALL_LEAGUES ? null : Item.League;
        ReloadCarouselMatchesSignal.Dispatch();
    }
}
