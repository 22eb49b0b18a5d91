/// <summary>
/// Result for several bets, including any mega win.
/// </summary>
public class CommonBetMultipleResponse
{
	public CommonBetMultipleResponse ()
	{
	}

	/// <summary>
	/// Gets or sets the reciepts.
	/// </summary>
	/// <value>The reciepts.</value>
	public string[] Reciepts { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="CommonBetMultipleResponse"/> is level up.
	/// </summary>
	/// <value><c>true</c> if is level up; otherwise, <c>false</c>.</value>
	public bool IsLevelUp { get; set; }

	/// <summary>
	/// Gets or sets the level up bonus.
	/// </summary>
	/// <value>The level up bonus.</value>
	public int LevelUpBonus { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="CommonBetMultipleResponse"/> is mega win.
	/// </summary>
	/// <value><c>true</c> if is mega win; otherwise, <c>false</c>.</value>
    public bool IsMegaWin { get; set; }

	/// <summary>
	/// Gets or sets the mega win amount.
	/// </summary>
	/// <value>The mega win amount.</value>
	public int MegaWinAmount { get; set; }

	/// <summary>
	/// Gets or sets the data.
	/// </summary>
	/// <value>The data.</value>
	public PlayerInfoModel Data { get; set; }
}
