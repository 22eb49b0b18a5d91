/// <summary>
/// Asks for room listings, using the same filter fields as the match queries.
/// </summary>
public class GetMultiplayerRoomsRequest
{
    public GetMultiplayerRoomsRequest()
    {
    }


	/// <summary>
	/// Gets or sets the device ID.
	/// </summary>
	/// <value>The device ID.</value>
	public string DeviceID { get; set; }

    public string PlayerId { get; set; }

	/// <summary>
	/// Gets or sets the type of the room.
	/// </summary>
	/// <value>The type of the room.</value>
	public RoomTypeEnum RoomType{ get; set; }

	/// <summary>
	/// Gets or sets the type of the request.
	/// </summary>
	/// <value>The type of the request.</value>
	public GetMatchesByFilterType RequestType { get; set;}

	/// <summary>
	/// Gets or sets the status of the match.
	/// </summary>
	/// <value>The status of the match.</value>
	public GetMatchesByFilterMatchStatusEnum MatchStatus { get; set;}

	/// <summary>
	/// Gets or sets the sport identifier.
	/// </summary>
	/// <value>The sport identifier.</value>
	public int SportId { get; set;}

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
}
