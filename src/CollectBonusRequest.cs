using UnityEngine;
using System.Net.Sockets;


/// <summary>
/// Claims a bonus of the given type.
/// </summary>
public class CollectBonusRequest
{
    public CollectBonusRequest()
    {

    }

	/// <summary>
	/// Gets or sets the player identifier.
	/// </summary>
	/// <value>The player identifier.</value>
	public string PlayerId{ get; set; }
    public BonusTypeEnum BonusType { get; set; }

}
