/// <summary>
/// Gets the team search result request.
/// </summary>
public class GetTeamSearchResultRequest : ClientRequestModel
{
    public GetTeamSearchResultRequest()
    {

    }


    /// <summary>
    /// Gets or sets the type of the request.
    /// </summary>
    /// <value>The type of the request.</value>
    public GetSearchResultBy RequestType { get; set; }


    /// <summary>
    /// Gets or sets the search text.
    /// </summary>
    /// <value>The search text.</value>
    public string SearchText { get; set; }

    /// <summary>
    /// Gets or sets the league identifier.
    /// </summary>
    /// <value>The league identifier.</value>
	public int LeagueId { get; set; }
}
