/// <summary>
/// Data holder combining a bet's Reciept and player and match ids with match details (stadium,
/// teams, scores, set score, league), a WisdomOfCrowdCount, the TransactionOdd and BetOutOdd, the
/// original stake, WinAmount, bet type name and chosen side.
/// </summary>
public class InBoxBetOutModel
{
    public string Reciept { get; set; }
    public string PlayerId { get; set; }
    public string MatchId { get; set; }
    public string Stadium { get; set; }
    public TeamModel HomeTeam { get; set; }
    public TeamModel AwayTeam { get; set; }
    public int HomeScore { get; set; }
    public int AwayScore { get; set; }
    public string SetScore { get; set; }
    public string LeagueName { get; set; }
    public int WisdomOfCrowdCount { get; set; }
    public double TransactionOdd { get; set; }
    public double BetOutOdd { get; set; }
    public int OriginalStake { get; set; }
    public int WinAmount { get; set; }
    public string BetTypeName { get; set; }
    public SelectedOddSideEnum OddSide { get; set; }
}
