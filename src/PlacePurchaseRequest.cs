/// <summary>
/// Place purchase request.
/// </summary>
public class PlacePurchaseRequest
{
	public PlacePurchaseRequest ()
	{
	}

	/// <summary>
	/// Gets or sets the credit pack serial.
	/// </summary>
	/// <value>The credit pack serial.</value>
	public int CreditPackSerial { get; set; }

	/// <summary>
	/// Gets or sets the player identifier.
	/// </summary>
	/// <value>The player identifier.</value>
	public string PlayerId { get; set; }

	/// <summary>
	/// Gets or sets the store identifier.
	/// </summary>
	/// <value>The store identifier.</value>
	public StoreEnum StoreId { get; set; }

	/// <summary>
	/// Gets or sets the receipt.
	/// </summary>
	/// <value>The receipt.</value>
	public string Receipt { get; set; }
}
