/// <summary>
/// Adds a team to, or removes it from, a player's favourites.
/// </summary>
public class AddRemoveFavoriteRequest
{
    public AddRemoveFavoriteRequest()
    {
    }

	/// <summary>
	/// Gets or sets the player identifier.
	/// </summary>
	/// <value>The player identifier.</value>
	public string PlayerId { get; set; }

    /// <summary>
    /// Gets or sets the device ID.
    /// </summary>
    /// <value>The device ID.</value>
    public string DeviceID { get; set; }

    /// <summary>
    /// Gets or sets the team identifier.
    /// </summary>
    /// <value>The team identifier.</value>
	public TeamModel TeamId { get; set; }


	/// <summary>
	/// Gets or sets the favorite action.
	/// </summary>
	/// <value>The favorite action.</value>
	public FavoriteActionEnum FavoriteAction { get; set; }

}
