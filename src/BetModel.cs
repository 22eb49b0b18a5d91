/// <summary>
/// Data holder for one bet: string ids, odd type and subtype, TransactionOdd, chosen side, integer
/// stake, plus a screen location, a match object and a match view.
/// </summary>
public class BetModel
{
    public string Reciept { get; set; }
    public string PlayerId { get; set; }
    public string MatchId { get; set; }
    public int OddType { get; set; }
    public int OddSubType { get; set; }
    public double TransactionOdd { get; set; }
    public SelectedOddSideEnum OddSide { get; set; }
    public int BetAmount { get; set; }
    public ScreenLocationModel Location { get; set; }
    public MatchModel MatchObj { get; set; }
    public MatchItemView MatchView {get;set;}

    
}
