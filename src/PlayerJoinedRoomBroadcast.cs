/// <summary>
/// Server notice that a player joined a room on a given side.
/// </summary>
public class PlayerJoinedRoomBroadcast
{
	public PlayerJoinedRoomBroadcast ()
	{
	}

	//2 types of broadcasts
	// one with ignore, another don't ignore
	//with ignore is just this request session Id >>> will get ignored
	public string SessionId{ get; set; }


	/// <summary>
	/// The room identifier.
	/// </summary>
	public string RoomId{ get; set; }

	/// <summary>
	/// Gets or sets the joining player.
	/// </summary>
	/// <value>The joining player.</value>
	public PlayerInfoModel JoiningPlayer{ get; set; }

	/// <summary>
	/// Gets or sets the side.
	/// </summary>
	/// <value>The side.</value>
	public SelectedOddSideEnum Side{ get; set; }

}
