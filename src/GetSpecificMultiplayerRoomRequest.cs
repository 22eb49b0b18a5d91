/// <summary>
/// Fetches one room by its id.
/// </summary>
public class GetSpecificMultiplayerRoomRequest
{
	public GetSpecificMultiplayerRoomRequest ()
	{
	}

    public string PlayerId { get; set;}
    /// <summary>
    /// The room identifier.
    /// </summary>
    public string RoomId{ get; set; }
}
