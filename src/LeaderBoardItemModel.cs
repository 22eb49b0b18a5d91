/// <summary>
/// One leaderboard row: player name, picture, id, position and a performance record.
/// </summary>
public class LeaderBoardItemModel
{
    public string PlayerName { get; set; }
    public string FacebookProfilePic { get; set; }
    public string PlayerId { get; set; }
    public int Position { get; set; }
    public PlayerPerformanceModel Perf { get; set; }
}
