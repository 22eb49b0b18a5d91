using System;

/// <summary>
/// Past match shown in statistics screens; it is separate from the live MatchModel.
/// </summary>
public class StatsMatchModel
{
    public StatsMatchModel()
    {
    }

    /// <summary>
    /// Gets or sets the name of the match.
    /// </summary>
    /// <value>The name of the match.</value>
    public string MatchName { get; set; }

    /// <summary>
    /// Gets or sets the home team.
    /// </summary>
    /// <value>The home team.</value>
    public TeamModel HomeTeam { get; set; }

    /// <summary>
    /// Gets or sets the away team.
    /// </summary>
    /// <value>The away team.</value>
    public TeamModel AwayTeam { get; set; }

    /// <summary>
    /// Gets or sets the home score.
    /// </summary>
    /// <value>The home score.</value>
    public int HomeScore { get; set; }

    /// <summary>
    /// Gets or sets the away score.
    /// </summary>
    /// <value>The away score.</value>
    public int AwayScore { get; set; }

    /// <summary>
    /// Gets or sets the date of ma tch.
    /// </summary>
    /// <value>The date of ma tch.</value>
    public DateTime DateOfMAtch { get; set; }
}
