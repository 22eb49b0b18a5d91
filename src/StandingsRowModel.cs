using System.Collections.Generic;

/// <summary>
/// One line of a standings table.
/// </summary>
public class StandingsRowModel
{
    public StandingsRowModel()
    {
    }

    /// <summary>
    /// Gets or sets the position.
    /// </summary>
    /// <value>The position.</value>
    public int Position { get; set; }


    /// <summary>
    /// Gets or sets the standings team.
    /// </summary>
    /// <value>The standings team.</value>
    public TeamModel StandingsTeam { get; set; }

    /// <summary>
    /// Gets or sets the cols.
    /// </summary>
    /// <value>The cols.</value>
    public Dictionary<string, string> Cols { get; set; }

}
