/// <summary>
/// Mobile location model.
/// </summary>
public class MobileLocationModel
{
	/// <summary>
	/// Device position sent with the login request, as GetPlayerInfoRequest.MLocation.
	/// </summary>
	public MobileLocationModel ()
	{
	}

    /// <summary>
    /// Gets or sets the altitude.
    /// </summary>
    /// <value>The altitude.</value>
    public float Altitude { get; set; }
    /// <summary>
    /// Gets or sets the horizontal accuracy.
    /// </summary>
    /// <value>The horizontal accuracy.</value>
    public float HorizontalAccuracy { get; set; }
    /// <summary>
    /// Gets or sets the latitude.
    /// </summary>
    /// <value>The latitude.</value>
    public float Latitude { get; set; }
    /// <summary>
    /// Gets or sets the longitude.
    /// </summary>
    /// <value>The longitude.</value>
    public float Longitude { get; set; }
    /// <summary>
    /// Gets or sets the timestamp.
    /// </summary>
    /// <value>The timestamp.</value>
    public double Timestamp { get; set; }
    /// <summary>
    /// Gets or sets the vertical accuracy.
    /// </summary>
    /// <value>The vertical accuracy.</value>
    public float VerticalAccuracy { get; set; }
		
}
