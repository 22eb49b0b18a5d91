/*
 * Per-odd betting counts for the home, draw and away sides, with the odd's name and type and a
 * list of BravestBetterModel entries.
 */
using System.Collections.Generic;

public class BetStatModel
{
    public string OddName { get; set; }
    public int OddType { get; set; }
    public int OddSubType { get; set; }
    public int HomeBetters { get; set; }
    public int DrawBetters { get; set; }
    public int AwayBetters { get; set; }
    public List<BravestBetterModel> BravestBetters { get; set; }
}
