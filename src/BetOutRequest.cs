using UnityEngine;
using System.Net.Sockets;


/// <summary>
/// Cashes out one bet, identified by its receipt.
/// </summary>
public class BetOutRequest
{
    public BetOutRequest()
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
	/// Gets or sets the reciept.
	/// </summary>
	/// <value>The reciept.</value>
	public string Reciept{ get; set; }
}
