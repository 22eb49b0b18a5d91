/// <summary>
/// Creates a room and puts the creator on JoinSide.
/// </summary>
public class CreateRoomRequest
{
	public CreateRoomRequest ()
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
	/// Gets or sets the room.
	/// </summary>
	/// <value>The room.</value>
	public MultiplayerRoomModel Room { get; set; }

	/// <summary>
	/// Gets or sets the side.
	/// </summary>
	/// <value>The side.</value>
	public SelectedOddSideEnum JoinSide { get; set; }

    /// <summary>
    /// Id of the platform invite sent along with the new room.
    /// </summary>
    public string FacebookRequestId { get; set; }

}
