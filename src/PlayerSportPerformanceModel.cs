/// <summary>
/// Betting statistics for one sport. There is one entry per sport in
/// PlayerPerformanceModel.SportPerformance.
/// </summary>
public class PlayerSportPerformanceModel
{
	public PlayerSportPerformanceModel ()
	{
	}

    /// <summary>
    /// Display name that goes with SportId.
    /// </summary>
    public string SportName { get; set; }


    /// <summary>
    /// Gets or sets the sport identifier.
    /// </summary>
    /// <value>The sport identifier.</value>
    public int SportId { get; set; }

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
	/// Gets or sets the wins.
	/// </summary>
	/// <value>The wins.</value>
	public int Wins { get; set; }

	/// <summary>
	/// Gets or sets the losses.
	/// </summary>
	/// <value>The losses.</value>
	public int Losses { get; set; }
}
