/// <summary>
/// Class to pass values from server to unity
///  Used in mobile notifications to pass to unity application
///  the value of win/loss amount and the match event
/// </summary>
public class ServerBetOutBroadcast
{

	/// <summary>
	/// Initializes a new instance of the <see cref="ServerBetOutBroadcast"/> class.
	/// </summary>
	public ServerBetOutBroadcast ()
	{
	}

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="ServerBetOutBroadcast"/> is level up.
	/// </summary>
	/// <value><c>true</c> if is level up; otherwise, <c>false</c>.</value>
	public bool IsLevelUp { get; set; }

	/// <summary>
	/// Gets or sets the level up bonus.
	/// </summary>
	/// <value>The level up bonus.</value>
	public int LevelUpBonus { get; set; }

	/// <summary>
	/// The session identifier.
	/// </summary>
	public string SessionId{ get; set; }

    /// <summary>
    /// Receipt of the bet that was settled.
    /// </summary>
    public string Reciept { get; set; }

	/// <summary>
	/// Gets or sets the data.
	/// </summary>
	/// <value>The data.</value>
	public PlayerInfoModel Data { get; set; }
    /// <summary>
    /// Whether the bet won. WinLossSize is the amount won or lost.
    /// </summary>
    public bool IsWin { get; set; }
    public int WinLossSize { get; set; }
}
