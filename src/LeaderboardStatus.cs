/*
 * Leaderboard snapshot: an expiration kept as a string, a position and the list of rows.
 */
using System.Collections.Generic;

public class LeaderBoardStatus
{
    public string PeriodicLeaderBoardExpiration { get; set; }
    public int LeaderBoardPosition { get; set; }
    public List<LeaderBoardItemModel> LeaderBoardItems { get; set; }
}
