/// <summary>
/// Shirt colours for three zones, as hex strings for the UI to parse.
/// </summary>
public class TeamShirtModel
{
	/// <summary>
	/// Initializes a new instance of the <see cref="TeamShirtModel"/> class.
	/// </summary>
	public TeamShirtModel ()
	{
	}

	/// <summary>
	/// Gets or sets the zone a color.
	/// </summary>
	/// <value>The zone a color.</value>
	public string HexZoneA { get; set; }

	/// <summary>
	/// Gets or sets the zone B color.
	/// </summary>
	/// <value>The zone b color.</value>
	public string HexZoneB { get; set; }

	/// <summary>
	/// Gets or sets the zone C color.
	/// </summary>
	/// <value>The zone C color.</value>
	public string HexZoneC { get; set; }

}
