/// <summary>
/// Team.
/// </summary>
public class TeamModel
{
    /// <summary>
    /// A team, with its shirt colours and its country and sport.
    /// </summary>
    public TeamModel()
    {
    }

    /// <summary>
    /// Gets or sets the team identifier.
    /// </summary>
    /// <value>The team identifier.</value>
    public int TeamId { get; set; }

    /// <summary>
    /// Kept apart from TeamId; favourites matching uses TeamId only.
    /// </summary>
    public int SuperTeamId { get; set; }

    /// <summary>
    /// Gets or sets the name of the team.
    /// </summary>
    /// <value>The name of the team.</value>
    public string TeamName { get; set; }

    /// <summary>
    /// Gets or sets the abbreviation.
    /// </summary>
    /// <value>The abbreviation.</value>
    public string Abbreviation { get; set; }

    /// <summary>
    /// Gets or sets the home team shirt.
    /// </summary>
    /// <value>The home team shirt.</value>
    public TeamShirtModel HomeTeamShirt { get; set; }

    /// <summary>
    /// Gets or sets the away team shirt.
    /// </summary>
    /// <value>The away team shirt.</value>
    public TeamShirtModel AwayTeamShirt { get; set; }

    /// <summary>
    /// Gets or sets the team country.
    /// </summary>
    /// <value>The team country.</value>
    public CountryModel TeamCountry { get; set; }

    /// <summary>
    /// Gets or sets the team sport.
    /// </summary>
    /// <value>The team sport.</value>
    public SportModel TeamSport { get; set; }
}
