    /// <summary>
    /// Wraps a single MatchModel in its Data property.
    /// </summary>
    public class MatchBroadcastModel
    {
        public MatchModel Data { get; set; }
    }
