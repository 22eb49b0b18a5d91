using System.Collections.Generic;

/// <summary>
/// Adds players to an existing room.
/// </summary>
public class AddPlayersToRoomRequest
{
	public AddPlayersToRoomRequest ()
	{
	}

	/// <summary>
	/// Gets or sets the player identifier.
	/// </summary>
	/// <value>The player identifier.</value>
	public string PlayerId { get; set; }

	/// <summary>
	/// Gets or sets the device ID.
	/// </summary>
	/// <value>The device ID.</value>
	public string DeviceID { get; set; }

    /// <summary>
    /// Id of the platform invite used to bring the players in.
    /// </summary>
    public string FacebookRequestId { get; set; }




	/// <summary>
	/// The room identifier.
	/// </summary>
	public string RoomId{ get; set; }

	/// <summary>
	/// Gets or sets the player list.
	/// </summary>
	/// <value>The player list.</value>
	public List<PlayerInfoModel> PlayerList { get; set; }
}
