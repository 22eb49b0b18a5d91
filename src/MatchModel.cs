/*
 * Holds one fixture's state for display and betting: teams, scores, clock, status, odds, and
 * league and sport info. The derived flags read Status and MatchSport on each access. UpdateMatch
 * copies the changing fields from a newer snapshot of the same match into this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// Represents a Fixture match.
public class MatchModel
{
    public MatchModel()
    {
    }

    public MatchTypeEnum MatchType { get; set; }

    public int MatchId { get; set;}
    public string MatchName { get; set;}
    public MatchStatusEnum Status { get; set; }


    /// true if match got Stooped by admin
    public bool BetStop { get; set; }
    public bool ClockStopped { get; set; }

    public string RemainingTime { get; set; }

    /// api formatted RT with period and timestamp
    public string RemainingTimeInPeriod { get; set; }

    public int PeriodNumber { get; set; }

    public int GameLength { get; set; }

    public DateTime MatchDate { get; set; }
    public TeamModel HomeTeam { get; set; }
    public TeamModel AwayTeam { get; set; }
    public TeamModel DrawTeam { get; set; }

    // Score
    public int HomeScore { get; set; }
    public int AwayScore { get; set; }

    /// <summary>
    /// Paused and Overtime also count as live, so anything gated on IsLive keeps treating the match
    /// as live in those states.
    /// </summary>
    public bool IsLive { get{ return Status == MatchStatusEnum.Live || Status == MatchStatusEnum.Paused || Status == MatchStatusEnum.Overtime; } }
    public bool IsEnded { get{ return Status == MatchStatusEnum.Ended; } }
    /// <summary>
    /// The sport name comparison is exact and case-sensitive, and it throws if MatchSport or its
    /// name is null.
    /// </summary>
    public bool IsSoccer { get{ return MatchSport.SportName.Equals("Soccer"); } }
    public bool IsBaseball { get{ return MatchSport.SportName.Equals("Baseball"); } }

    public bool IsAvailableRemainingTime { get{ return !string.IsNullOrEmpty(RemainingTimeInPeriod); } }



    public bool IsActiveDraw
    {
        get
        {
            // A draw is offered unless MatchInabilityDraw has a member named "Sport_" plus this
            // sport's id. For example, sport id 5 is excluded only if a Sport_5 member exists. The
            // member list is rebuilt on every read.
            List<MatchInabilityDraw> excluded = Enum.GetValues(typeof(MatchInabilityDraw)).OfType<MatchInabilityDraw>().ToList();
            return !excluded.Exists(item => item.ToString().Equals("Sport_" + MatchSport.SportId));
    }
    }

    // list of odds for prematch and live
    public List<OddModel> PrematchOdds { get; set; }
    public List<OddModel> LiveOdds { get; set; }

    // League info
    public LeagueModel MatchLeague { get; set; }

    // Sport Info
    public SportModel MatchSport { get; set; }

    public DateTime GeneratedTime { get; set; }
    // Stadium
    public string Stadium { get; set; }

    // Set Score
    public string SetScore { get; set; }



    /// <summary>
    /// Updates the match.
    /// </summary>
    /// <param name="match">Match.</param>
    public void UpdateMatch(MatchModel match)
    {
        // A snapshot of a different match is ignored, so callers can pass any incoming match
        // without checking its id first.
        if (match.MatchId != this.MatchId)
            return;

        // Only score, status, bet stop, period and clock fields are refreshed; teams, odds, names
        // and RemainingTime keep their existing values.
        this.SetScore = match.SetScore;
        this.HomeScore = match.HomeScore;
        this.AwayScore = match.AwayScore;
        this.BetStop = match.BetStop;
        this.Status = match.Status;

        // Set to the current UTC time rather than copied from the incoming match.
        this.GeneratedTime = DateTime.UtcNow;
        this.RemainingTimeInPeriod = match.RemainingTimeInPeriod;
        this.PeriodNumber = match.PeriodNumber;
        this.ClockStopped = match.ClockStopped;
    }
}
