/// <summary>
/// Bet in response.
/// </summary>
public class BetInResponse
{
	/// <summary>
	/// Result of placing a single bet.
	/// </summary>
	public BetInResponse ()
	{
	}

    /// <summary>
    /// Gets or sets the reciept.
    /// </summary>
    /// <value>The reciept.</value>
	public string Reciept{ get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BetInResponse"/> is level up.
	/// </summary>
	/// <value><c>true</c> if is level up; otherwise, <c>false</c>.</value>
	public bool IsLevelUp { get; set; }

	/// <summary>
	/// Gets or sets the level up bonus.
	/// </summary>
	/// <value>The level up bonus.</value>
	public int LevelUpBonus { get; set; }

	/// <summary>
	/// Gets or sets the data.
	/// </summary>
	/// <value>The data.</value>
	public PlayerInfoModel Data { get; set; }
}
