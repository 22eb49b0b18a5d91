using System.Collections.Generic;

/// <summary>
/// Overall betting statistics and leaderboard positions.
/// </summary>
public class PlayerPerformanceModel
{
	public PlayerPerformanceModel ()
	{
	}

	/// <summary>
	/// Gets or sets the biggest win.
	/// </summary>
	/// <value>The biggest win.</value>
	public int BiggestWin { get; set; }

	/// <summary>
	/// Gets or sets the win ratio.
	/// </summary>
	/// <value>The win ratio.</value>
	public int WinRatio { get; set; }

	/// <summary>
	/// Gets or sets the total wins.
	/// </summary>
	/// <value>The total wins.</value>
	public int TotalWins { get; set; }

	/// <summary>
	/// Gets or sets the total losses.
	/// </summary>
	/// <value>The total losses.</value>
	public int TotalLosses { get; set; }

	/// <summary>
	/// Gets or sets the sport performance.
	/// </summary>
	/// <value>The sport performance.</value>
	public List<PlayerSportPerformanceModel> SportPerformance { get; set; }

	/// <summary>
	/// Gets or sets the general leader board position.
	/// </summary>
	/// <value>The general leader board position.</value>
	public int GeneralLeaderBoardPosition { get; set; }

	/// <summary>
	/// Gets or sets the country leader board position.
	/// </summary>
	/// <value>The country leader board position.</value>
	public int CountryLeaderBoardPosition { get; set; }

	/// <summary>
	/// Positions on the friends and periodic boards, which sit alongside the general and country
	/// positions.
	/// </summary>
	public int FriendsLeaderBoardPosition { get; set; }

    public int PeriodicLeaderBoardPosition { get; set; }

}
