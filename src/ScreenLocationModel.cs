/// <summary>
/// Provides Information about location of bet on the betslip screens
/// </summary>
public class ScreenLocationModel
{
	/// <summary>
	/// Where a bet sits among the betslip screens, and any multiplier or lucky-bet marker attached
	/// to it.
	/// </summary>
	public ScreenLocationModel ()
	{
	}
	/// <summary>
	/// Gets or sets the screen number.
	/// </summary>
	/// <value>The screen number.</value>
	public int ScreenNumber{ get; set; }
	/// <summary>
	/// Gets or sets the index of the screen.
	/// </summary>
	/// <value>The index of the screen.</value>
	public int ScreenIndex{ get; set; }
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="ScreenLocationModel"/> is multiplier.
	/// </summary>
	/// <value><c>true</c> if is multiplier; otherwise, <c>false</c>.</value>
	public bool IsMultiplier{ get; set; }
	/// <summary>
	/// Gets or sets the multiplier value
	/// </summary>
	/// <value>The multiplier value.</value>
	public int Multiplier{ get; set; }
    /// <summary>
    /// Marks the bet at this slot as a lucky bet.
    /// </summary>
    public bool IsLuckyBet { get; set; }
}
