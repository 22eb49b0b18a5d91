/// <summary>
/// Result of cashing out several bets.
/// </summary>
public class BetOutMultipleResponse
{
	public BetOutMultipleResponse ()
	{
	}

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BetOutMultipleResponse"/> is level up.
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
