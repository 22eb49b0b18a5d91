/// Represents the Odd for a match.
public class OddModel
{
    /// <summary>
    /// One betting market for a match, with prices for the home, away and draw outcomes.
    /// </summary>
    public OddModel()
    {
    }

    /// <summary>
    /// Gets or sets the name of the odd.
    /// </summary>
    /// <value>The name of the odd.</value>
    public string OddName { get; set; }

    /// <summary>
    /// Gets or sets the type of the odd.
    /// </summary>
    /// <value>The type of the odd.</value>
    public int OddType { get; set; }
    public int OddSubType { get; set; }

    public double HomeOdd { get; set; }
    public double AwayOdd { get; set; }
    /// <summary>
    /// The draw price.
    /// </summary>
    public double XOdd { get; set; }

    /// <summary>
    /// Tells how the three prices are written, so read them together with this value.
    /// </summary>
    public OddsFormatEnum Format { get; set;}
    public bool Active { get; set; }

}
