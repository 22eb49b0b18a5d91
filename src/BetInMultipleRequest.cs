/// <summary>
/// Places several bets in a single call.
/// </summary>
public class BetInMultipleRequest
{
    public BetInMultipleRequest()
    {
    }

	/// <summary>
	/// Gets or sets the device ID.
	/// </summary>
	/// <value>The device ID.</value>
	public string DeviceID { get; set; }

	/// <summary>
	/// Gets or sets the data.
	/// </summary>
	/// <value>The data.</value>
	public BetModel[] Data { get; set; }

}
