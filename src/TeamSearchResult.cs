/// <summary>
/// One row in the team search results, with selection state for the UI.
/// </summary>
public class TeamSearchResult
{
    public TeamSearchResult()
    {
    }

    /// <summary>
    /// Gets or sets the team result.
    /// </summary>
    /// <value>The team result.</value>
    public TeamModel TeamResult { get; set; }

    /// <summary>
    /// A public field, not a property; it starts false for each result.
    /// </summary>
    public bool IsSelected = false;

    /// <summary>
    /// Gets or sets the team league.
    /// </summary>
    /// <value>The team league.</value>
    public LeagueModel TeamLeague { get; set; }
}
