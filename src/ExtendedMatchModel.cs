/*
 * Detail record for one match id: StatsMatchModel lists for head to head, home and away, athlete
 * lists for each side, standings tables and per-odd bet statistics.
 */
using System.Collections.Generic;

public class ExtendedMatchModel
{
    public int MatchId { get; set; }
    public List<StatsMatchModel> HeadToHead { get; set; } 
    public List<StatsMatchModel> HomeLastMatches { get; set; }
    public List<StatsMatchModel> AwayLastMatches { get; set; }
    public List<AthleteModel> HomeAthletes { get; set; } 
    public List<AthleteModel> AwayAthletes { get; set; }
    public List<StandingsTable> StandingsTables { get; set; }
    public List<BetStatModel> BetStats { get; set; }
}
