using System.Collections.Generic;
using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Puts pushed odds into the live odds of every copy of each match, replacing the market of the
/// same type and sub-type, and tells the listeners.
/// </summary>
public class UpdateOddsCommand : Command
{
    [Inject]
    public object[] Arguments { get; set; }

    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public MatchOddsUpdatedSignal MatchOddsUpdatedSignal { get; set; }

    public override void Execute()
    {
        foreach (var update in JsonMapper.ToObject<List<OddsBroadcast>>(JsonMapper.ToJson(Arguments[0])))
        {
            foreach (var match in UpdateMatchesCommand.Copies(FilterModel, PlayerInfoModel, PopUpInfoModel, CarouselModel, update.MatchId))
            {
                int index = match.LiveOdds.FindIndex(o => o.OddType == update.Data.OddType && o.OddSubType == update.Data.OddSubType);
                if (index >= 0)
                {
                    match.LiveOdds[index] = update.Data;
                }
                else
                {
                    match.LiveOdds.Add(update.Data);
                }
            }
            MatchOddsUpdatedSignal.Dispatch(update.MatchId, update.Data);
        }
    }
}
