using System.Collections.Generic;

public class StandingsTable
{
    public StandingsTable()
    {
    }

    /// <summary>
    /// Title of the table. A league can have several tables.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the standings rows.
    /// </summary>
    /// <value>The standings rows.</value>
    public List<StandingsRowModel> StandingsRows { get; set; }
}
