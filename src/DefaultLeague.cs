    /// <summary>
    /// Pairs a sport with a league and adds a selection flag that starts false.
    /// </summary>
    public class DefaultLeague
    {
        public SportModel LeagueSport { get; set; }
        public LeagueModel LeagueData { get; set; }
        public bool IsSelected = false;
    }
