using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Copies the match's stats onto the shared ExtendedMatchModel, so that every holder sees them; the
/// popup's sections are built from it next.
/// </summary>
public class GetExtendedMatchInfoCommand : Command
{
    [Inject]
    public object DataParameter { get; set; }

    [Inject]
    public ExtendedMatchModel ExtendedMatchModel { get; set; }

    public override void Execute()
    {
        var jsonModel = JsonMapper.ToObject<ExtendedMatchModel>(JsonMapper.ToJson(DataParameter));
        ExtendedMatchModel.MatchId = jsonModel.MatchId;
        ExtendedMatchModel.HeadToHead = jsonModel.HeadToHead;
        ExtendedMatchModel.HomeLastMatches = jsonModel.HomeLastMatches;
        ExtendedMatchModel.AwayLastMatches = jsonModel.AwayLastMatches;
        ExtendedMatchModel.HomeAthletes = jsonModel.HomeAthletes;
        ExtendedMatchModel.AwayAthletes = jsonModel.AwayAthletes;
        ExtendedMatchModel.StandingsTables = jsonModel.StandingsTables;
        ExtendedMatchModel.BetStats = jsonModel.BetStats;
    }
}
