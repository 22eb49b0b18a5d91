// Stand-in for the game server (see MatchHubServer.cs): its sports, leagues and matches with their
// odds, the filters and match lists it answers from them, and the live updates it pushes.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace StandIn.MatchHub
{
    public partial class MatchHubServer
    {
        // Enums as ints: MatchTypeEnum RealWorld 0; MatchStatusEnum NotStarted 0, Live 1, Paused 2,
        // Overtime 3, Ended 4; GetMatchesByFilterType All 0, SportModel 1, CountryModel 2,
        // LeagueModel 3; GetMatchesByFilterMatchStatusEnum All 0, Live 1; OddsFormatEnum ft2w 0, ft3w 1.
        private const string DateFormat = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>The matches, by id, as the server sends them.</summary>
        public readonly Dictionary<int, JsonData> Matches = new Dictionary<int, JsonData>();

        public MatchHubServer()
        {
            var soccer = Sport(1, "Soccer");
            var basketball = Sport(2, "Basketball");
            var tennis = Sport(5, "Tennis");
            var premier = League(10, "Premier Division", 1, "England");
            var primera = League(11, "Primera Liga", 2, "Spain");
            var pro = League(20, "Pro Basketball League", 4, "USA");
            var tour = League(30, "World Tennis Tour", 3, "International");
            var now = DateTime.UtcNow;
            AddMatch(1001, soccer, premier, "Northbridge", "Eastport", 1, now.AddMinutes(-30), 2.10, 3.30, 3.60);
            AddMatch(1002, soccer, premier, "Kingsford", "Westhaven", 0, now.AddDays(1), 1.85, 3.50, 4.20);
            AddMatch(1003, soccer, premier, "Ashford", "Redmere", 0, now.AddDays(2), 2.50, 3.10, 2.80);
            AddMatch(1004, soccer, primera, "Costa Blanca", "Sierra Norte", 0, now.AddDays(1), 1.95, 3.40, 3.90);
            AddMatch(1005, soccer, primera, "Valle Verde", "Puerto Real", 1, now.AddMinutes(-70), 2.30, 3.20, 3.10);
            AddMatch(2001, basketball, pro, "Harbor Hawks", "Canyon Suns", 1, now.AddMinutes(-20), 1.70, 0, 2.15);
            AddMatch(2002, basketball, pro, "Lake Pioneers", "Ridge Giants", 0, now.AddDays(3), 1.90, 0, 1.90);
            AddMatch(3001, tennis, tour, "A. Moreau", "K. Lindqvist", 0, now.AddHours(5), 1.60, 0, 2.40);
            AddRooms();
        }

        private static JsonData Sport(int id, string name)
        {
            return Json(new Dictionary<string, object> { { "SportId", id }, { "SportName", name } });
        }

        private static JsonData League(int id, string name, int countryId, string country)
        {
            var league = Json(new Dictionary<string, object> { { "LeagueId", id }, { "LeagueName", name } });
            league["LeagueCountry"] = Json(new Dictionary<string, object> { { "CountryId", countryId }, { "CountryName", country } });
            return league;
        }

        private void AddMatch(int id, JsonData sport, JsonData league, string home, string away, int status, DateTime date, double homeOdd, double drawOdd, double awayOdd)
        {
            var match = Json(new Dictionary<string, object>
            {
                { "MatchType", 0 }, { "MatchId", id }, { "MatchName", home + " Vs. " + away }, { "Status", status },
                { "BetStop", false }, { "ClockStopped", false }, { "RemainingTime", "" },
                { "RemainingTimeInPeriod", status == 1 ? "30:00" : "" }, { "PeriodNumber", status }, { "GameLength", 90 },
                { "MatchDate", date.ToString(DateFormat) }, { "HomeScore", 0 }, { "AwayScore", 0 }, { "Stadium", home + " Arena" }, { "SetScore", "" },
            });
            match["HomeTeam"] = Team(id * 10 + 1, home, sport, league);
            match["AwayTeam"] = Team(id * 10 + 2, away, sport, league);
            match["MatchSport"] = sport;
            match["MatchLeague"] = league;
            var odd = Json(new Dictionary<string, object>
            {
                { "OddName", "Match winner" }, { "OddType", 1 }, { "OddSubType", 0 }, { "HomeOdd", homeOdd },
                { "AwayOdd", awayOdd }, { "XOdd", drawOdd }, { "Format", drawOdd > 0 ? 1 : 0 }, { "Active", true },
            });
            match["PrematchOdds"] = List(odd);
            match["LiveOdds"] = List(odd);
            Matches[id] = match;
        }

        private static JsonData Team(int id, string name, JsonData sport, JsonData league)
        {
            var team = Json(new Dictionary<string, object> { { "TeamId", id }, { "SuperTeamId", id }, { "TeamName", name }, { "Abbreviation", name.Substring(0, 3).ToUpper() } });
            var shirt = Json(new Dictionary<string, object> { { "HexZoneA", "FFFFFF" }, { "HexZoneB", "000000" }, { "HexZoneC", "FF0000" } });
            team["HomeTeamShirt"] = shirt;
            team["AwayTeamShirt"] = shirt;
            team["TeamCountry"] = league["LeagueCountry"];
            team["TeamSport"] = sport;
            return team;
        }

        /// <summary>An array whose first element lists each sport with its leagues, for the matches of that type.</summary>
        private JsonData GetAllFilters(int matchType)
        {
            var filters = List();
            foreach (var bySport in Matches.Values.Where(m => (int)m["MatchType"] == matchType).GroupBy(m => (int)m["MatchSport"]["SportId"]))
            {
                var filter = new JsonData();
                filter["FilterSportType"] = bySport.First()["MatchSport"];
                filter["FilterLeagues"] = List(bySport.GroupBy(m => (int)m["MatchLeague"]["LeagueId"]).Select(l => l.First()["MatchLeague"]).ToArray());
                filters.Add(filter);
            }
            return List(filters);
        }

        /// <summary>The matches of the request's type, sport, country or league, and status.</summary>
        private JsonData GetMatchesByFilter(JsonData request)
        {
            int requestType = (int)request["RequestType"];
            bool liveOnly = (int)request["MatchStatus"] == 1;
            return List(Matches.Values.Where(m =>
                (int)m["MatchType"] == (int)request["MatchType"]
                && (!liveOnly || IsLive(m))
                && (requestType < 1 || (int)m["MatchSport"]["SportId"] == (int)request["SportId"])
                && (requestType < 2 || (int)m["MatchLeague"]["LeagueCountry"]["CountryId"] == (int)request["CountryId"])
                && (requestType < 3 || (int)m["MatchLeague"]["LeagueId"] == (int)request["LeagueId"])).ToArray());
        }

        private static bool IsLive(JsonData match)
        {
            int status = (int)match["Status"];
            return status >= 1 && status <= 3;
        }

        /// <summary>A new score for a match, which is then live; pushed to every client.</summary>
        public void UpdateMatch(int matchId, int homeScore, int awayScore)
        {
            var match = Matches[matchId];
            match["HomeScore"] = homeScore;
            match["AwayScore"] = awayScore;
            match["Status"] = 1;
            PushMatch(match);
        }

        private void PushMatch(JsonData match)
        {
            var update = new JsonData();
            update["Data"] = match;
            Push("UpdateMatchMultiple", List(update));
        }

        /// <summary>New prices for a match's first market; pushed to every client.</summary>
        public void UpdateOdds(int matchId, double homeOdd, double drawOdd, double awayOdd)
        {
            var odd = Matches[matchId]["LiveOdds"][0];
            odd["HomeOdd"] = homeOdd;
            odd["XOdd"] = drawOdd;
            odd["AwayOdd"] = awayOdd;
            var update = new JsonData();
            update["MatchId"] = matchId;
            update["Data"] = odd;
            Push("UpdateOddsMultiple", List(update));
        }
    }
}
