/// <summary>
/// Base for requests that need only the device and the player.
/// </summary>
public class ClientRequestModel
{
    public ClientRequestModel()
    {

    }



    /// <summary>
    /// Gets or sets the device ID.
    /// </summary>
    /// <value>The device ID.</value>
    public string DeviceID { get; set; }

    /// <summary>
    /// Gets or sets the player identifier.
    /// </summary>
    /// <value>The player identifier.</value>
    public string PlayerId { get; set; }
}
