using UnityEngine;


/// <summary>
/// Asks for extra details about a single match.
/// </summary>
public class GetExtendedGameInfoRequest
{
	public GetExtendedGameInfoRequest ()
	{
	}

	/// <summary>
	/// Gets or sets the player identifier.
	/// </summary>
	/// <value>The player identifier.</value>
	public string PlayerId { get; set;}

	/// <summary>
	/// Gets or sets the device identifier.
	/// </summary>
	/// <value>The device identifier.</value>
	public string DeviceId { get; set;}

	/// <summary>
	/// Gets or sets the match identifier.
	/// </summary>
	/// <value>The match identifier.</value>
	public int MatchId { get; set; }
}
