using UnityEngine;
/// <summary>
/// Get matches by filter request.
/// </summary>
public class GetMatchesByFilterRequest
{
	public GetMatchesByFilterRequest ()
	{

	}

	/// <summary>
	/// Gets or sets the type of the match.
	/// </summary>
	/// <value>The type of the match.</value>
	public MatchTypeEnum MatchType{ get; set;}

	/// <summary>
	/// Gets or sets the type of the request.
	/// </summary>
	/// <value>The type of the request.</value>
	public GetMatchesByFilterType RequestType{ get; set;}

	/// <summary>
	/// Gets or sets the status of the match.
	/// </summary>
	/// <value>The status of the match.</value>
	public GetMatchesByFilterMatchStatusEnum MatchStatus{ get; set;}

	/// <summary>
	/// Gets or sets the sport identifier.
	/// </summary>
	/// <value>The sport identifier.</value>
	public int SportId{ get; set;}

	/// <summary>
	/// Gets or sets the country identifier.
	/// </summary>
	/// <value>The country identifier.</value>
	public int CountryId { get; set; }

	/// <summary>
	/// Gets or sets the league identifier.
	/// </summary>
	/// <value>The league identifier.</value>
	public int LeagueId { get; set;}


    /// <summary>
    /// Two requests are equal when all six filter fields match. That lets identical queries be
    /// compared or used as cache keys. Comparing with null or another type gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
        
        bool match = object.ReferenceEquals(this, obj);
        if (!match)
        {
            var other = obj as GetMatchesByFilterRequest;
            if (other != null)
            {
                match = this.SportId == other.SportId
                && this.CountryId == other.CountryId
                       && this.LeagueId == other.LeagueId
                       && this.MatchType == other.MatchType
                       && this.RequestType == other.RequestType
                && this.MatchStatus == other.MatchStatus;
            }
        }
        return match;
    }

    /// <summary>
    /// Uses the same six fields as Equals, and must change with it. Starting at 17 and multiplying
    /// by 23 at each step makes field order matter. The int arithmetic is unchecked by default, so
    /// overflow wraps around instead of throwing.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 17;
		hash = (hash * 23) +  SportId.GetHashCode();
		hash = (hash * 23) +  CountryId.GetHashCode();
		hash = (hash * 23) +  LeagueId.GetHashCode();
		hash = (hash * 23) +  MatchType.GetHashCode();
		hash = (hash * 23) +  RequestType.GetHashCode();
		hash = (hash * 23) +  MatchStatus.GetHashCode();
        return hash;
    }

}
