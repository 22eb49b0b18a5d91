/// <summary>
/// Sends a player's rating and written comment.
/// </summary>
public class CreateCommentRequest
{
    public CreateCommentRequest()
    {
    }

	/// <summary>
	/// Gets or sets the player identifier.
	/// </summary>
	/// <value>The player identifier.</value>
	public string PlayerId { get; set; }

    /// <summary>
    /// Gets or sets the rating.
    /// </summary>
    /// <value>The rating.</value>
    public int Rating { get; set; }

    /// <summary>
    /// Gets or sets the comment.
    /// </summary>
    /// <value>The comment.</value>
    public string Comment { get; set; }
}
