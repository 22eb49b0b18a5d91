/// <summary>
/// Result of cashing out a single bet.
/// </summary>
public class BetOutResponse
{
    public BetOutResponse()
    {
        // Set false explicitly so an answer without the field reads as no level-up.
        IsLevelUp = false;
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="BetOutResponse"/> is level up.
    /// </summary>
    /// <value><c>true</c> if is level up; otherwise, <c>false</c>.</value>
    public bool IsLevelUp { get; set; }

    /// <summary>
    /// Gets or sets the level up bonus.
    /// </summary>
    /// <value>The level up bonus.</value>
    public int LevelUpBonus { get; set; }

    /// <summary>
    /// Typed as PlayerIdModel, unlike the other bet responses, which carry PlayerInfoModel.
    /// </summary>
    public PlayerIdModel Data { get; set; }
}
