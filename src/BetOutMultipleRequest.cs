using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cashes out several bets, identified by their receipts.
/// </summary>
public class BetOutMultipleRequest
{
    public BetOutMultipleRequest()
    {

    }

	/// <summary>
	/// Gets or sets the player identifier.
	/// </summary>
	/// <value>The player identifier.</value>
	public string PlayerId{ get; set; }

	/// <summary>
	/// Gets or sets the device ID.
	/// </summary>
	/// <value>The device ID.</value>
	public string DeviceID { get; set; }

	/// <summary>
	/// Gets or sets the reciepts.
	/// </summary>
	/// <value>The reciepts.</value>
	public List<string> Reciepts{ get; set; }
}
