using UnityEngine;


/// <summary>
/// Asks for the filter choices available for one match type.
/// </summary>
public class GetAllFiltersRequest
{
    public GetAllFiltersRequest()
    {

    }


	/// <summary>
	/// Gets or sets the type of the match.
	/// </summary>
	/// <value>The type of the match.</value>
	public MatchTypeEnum MatchType{ get; set;}
}
