using UnityEngine;


/// <summary>
/// Places a single bet for a device.
/// </summary>
public class BetInRequest
{
    public BetInRequest()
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
	public BetModel Data { get; set; }
}
