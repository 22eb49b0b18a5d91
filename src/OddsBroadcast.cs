/// <summary>
/// ODDSBroadcast
/// Server to Client
/// </summary>
public class OddsBroadcast
{
    /// <summary>
    /// Which match the odds update belongs to.
    /// </summary>
    public int MatchId{ get; set; }


    /// <summary>
    /// The single market that changed for that match.
    /// </summary>
    public OddModel Data { get; set; }
}
