/// <summary>
/// Server notice that a multiplayer room bet was settled for one player.
/// </summary>
public class ServerMultiplayerBetoutBroadcast
{
	public ServerMultiplayerBetoutBroadcast ()
	{
	}

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="ServerMultiplayerBetoutBroadcast"/> is level up.
	/// </summary>
	/// <value><c>true</c> if is level up; otherwise, <c>false</c>.</value>
	public bool IsLevelUp { get; set; }

	/// <summary>
	/// Gets a value indicating whether this <see cref="ServerMultiplayerBetoutBroadcast"/> is win.
	/// </summary>
	/// <value><c>true</c> if is win; otherwise, <c>false</c>.</value>
	public bool IsWin { get; set; }

	//2 types of broadcasts
	// one with ignore, another don't ignore
	//with ignore is just this request session Id >>> will get ignored
	public string SessionId{ get; set; }

	/// <summary>
	/// Gets or sets the level up bonus.
	/// </summary>
	/// <value>The level up bonus.</value>
	public int LevelUpBonus { get; set; }

	/// <summary>
	/// The room identifier.
	/// </summary>
	public string RoomId{ get; set; }

	/// <summary>
	/// Gets or sets the data.
	/// </summary>
	/// <value>The data.</value>
	public PlayerInfoModel Data { get; set; }
}
