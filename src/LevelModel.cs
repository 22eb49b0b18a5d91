/// <summary>
/// One level: name, number, minimum and maximum bet, RequiredXp, ReachingBonus, and the BetInXp and
/// BetOutXp values.
/// </summary>
public class LevelModel
{
    public string LevelName { get; set; }
    public int LevelNumber { get; set; }
    public int MinimumBet { get; set; }
    public int MaximumBet { get; set; }
    public int RequiredXp { get; set; }
    public int ReachingBonus { get; set; }

    public int BetInXp { get; set; }
    public int BetOutXp { get; set; }

}
