/*
 * Dispatches the league-destroy signal first, which the league bar answers by destroying its
 * children. It then adds an all-leagues item and one item per active league of the filter model,
 * in the model's order.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Offers "all leagues" and the leagues of the active country.
/// </summary>
public class MPFilterCreateLeagueCommand : Command
{
    [Inject]
    public MPFilterModel MPFilterModel { get; set; }

    [Inject]
    public MPFilterDestroyLeagueSignal MPFilterDestroyLeagueSignal { get; set; }

    public override void Execute()
    {
        MPFilterDestroyLeagueSignal.Dispatch();
        MPFilterModel.LeagueContainer.AddLeague(FilterConstants.ALL_LEAGUES_NAME);
        foreach (var league in MPFilterModel.GetActiveLeagues())
        {
            MPFilterModel.LeagueContainer.AddLeague(league.LeagueName);
        }
    }
}
