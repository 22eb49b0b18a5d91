/// <summary>
/// Result of placing several bets at once.
/// </summary>
public class BetInMultipleResponse
{
    public BetInMultipleResponse()
    {
    }

	/// <summary>
	/// Gets or sets the reciepts.
	/// </summary>
	/// <value>The reciepts.</value>
	public string[] Reciepts{ get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="BetInMultipleResponse"/> is level up.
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
