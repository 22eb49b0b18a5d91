/// <summary>
/// Data holder pairing a bet amount with a player's label, id and image.
/// </summary>
public class BravestBetterModel
{
    public int BetAmount { get; set; }
    public string NameLabel { get; set; }
    public string PlayerIdContext { get; set; }
    public string FBImage { get; set; }
}
