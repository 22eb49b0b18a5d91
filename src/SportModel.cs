/// <summary>
/// Represents a sport model.
/// </summary>
public class SportModel
{
    /// <summary>
    /// Unique identifier for the sport.
    /// </summary>
    /// <value>The sport identifier.</value>
    public int SportId { get; set; }

    /// <summary>
    /// Gets or sets the name of the sport.
    /// </summary>
    /// <value>The name of the sport.</value>
    public string SportName { get; set; }
}
