// Stand-in for the game server (see MatchHubServer.cs): multiple bets and cash-outs, favourites,
// bet details, the leagues and team search of the initial settings.
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace StandIn.MatchHub
{
    public partial class MatchHubServer
    {
        /// <summary>Bets no longer open, by receipt, with what they paid ("WinAmount").</summary>
        public readonly Dictionary<string, JsonData> Settled = new Dictionary<string, JsonData>();

        /// <summary>
        /// Places each bet as a single one would. A multiple bet that completes a screen (bets in
        /// all its four places) is a mega win: its stakes are paid back as a bonus. The reply holds
        /// all the bets.
        /// </summary>
        private JsonData BetInMultiple(JsonData player, JsonData bets)
        {
            if (player == null) return null;
            var receipts = new List<JsonData>();
            int total = 0;
            for (int i = 0; i < bets.Count; i++)
            {
                var reply = BetIn(player, bets[i]);
                if (reply == null) continue;
                receipts.Add(reply["Reciept"]);
                total += (int)bets[i]["BetAmount"];
            }
            var screens = Enumerable.Range(0, bets.Count).Select(i => (int)bets[i]["Location"]["ScreenNumber"]).Distinct();
            bool megaWin = receipts.Count > 0 && screens.Any(screen => Enumerable.Range(0, Bets(player).Count).Count(i => (int)Bets(player)[i]["Location"]["ScreenNumber"] == screen) >= 4);
            if (megaWin) player["BankRoll"] = Bankroll(player) + total;
            var result = Json(new Dictionary<string, object>
            {
                { "IsLevelUp", false }, { "LevelUpBonus", 0 }, { "IsMegaWin", megaWin }, { "MegaWinAmount", megaWin ? total : 0 },
            });
            result["Reciepts"] = List(receipts.ToArray());
            result["Data"] = JsonMapper.ToObject(player.ToJson());
            return result;
        }

        /// <summary>Cashes out each bet as a single one would.</summary>
        private JsonData BetOutMultiple(JsonData player, JsonData receipts)
        {
            if (player == null) return null;
            for (int i = 0; i < receipts.Count; i++) BetOut(player, (string)receipts[i]);
            var result = Json(new Dictionary<string, object> { { "IsLevelUp", false }, { "LevelUpBonus", 0 } });
            result["Data"] = PlayerReply(player);
            return result;
        }

        /// <summary>FavoriteActionEnum as an int: Add 0, Remove 1.</summary>
        private JsonData AddRemoveFavorite(JsonData player, JsonData team, int action)
        {
            if (player == null) return null;
            var others = Enumerable.Range(0, player["FavoriteTeams"].Count).Select(i => player["FavoriteTeams"][i])
                .Where(t => (int)t["TeamId"] != (int)team["TeamId"]).ToList();
            if (action == 0) others.Add(team);
            player["FavoriteTeams"] = List(others.ToArray());
            return true;
        }

        /// <summary>A bet's details, open or settled; null for an unknown receipt.</summary>
        private JsonData GetBetInfo(string receipt)
        {
            var bet = Settled.TryGetValue(receipt, out var settled) ? settled : Players.Values.Select(p => Find(p, receipt)).FirstOrDefault(b => b != null);
            if (bet == null) return null;
            var match = bet["MatchObj"];
            var info = Json(new Dictionary<string, object>
            {
                { "Reciept", receipt }, { "PlayerId", (string)bet["PlayerId"] }, { "MatchId", (string)bet["MatchId"] },
                { "Stadium", (string)match["Stadium"] }, { "HomeScore", (int)match["HomeScore"] }, { "AwayScore", (int)match["AwayScore"] },
                { "SetScore", (string)match["SetScore"] }, { "LeagueName", (string)match["MatchLeague"]["LeagueName"] },
                { "WisdomOfCrowdCount", 0 }, { "TransactionOdd", Number(bet["TransactionOdd"]) }, { "BetOutOdd", Number(bet["TransactionOdd"]) },
                { "OriginalStake", (int)bet["BetAmount"] }, { "WinAmount", bet.ContainsKey("WinAmount") ? (int)bet["WinAmount"] : 0 },
                { "BetTypeName", (string)match["LiveOdds"][0]["OddName"] }, { "OddSide", (int)bet["OddSide"] },
            });
            info["HomeTeam"] = match["HomeTeam"];
            info["AwayTeam"] = match["AwayTeam"];
            return info;
        }

        /// <summary>Every league with its sport.</summary>
        private JsonData InitSettingsLeagues()
        {
            return List(Matches.Values.GroupBy(m => (int)m["MatchLeague"]["LeagueId"]).Select(g =>
            {
                var league = new JsonData();
                league["LeagueSport"] = g.First()["MatchSport"];
                league["LeagueData"] = g.First()["MatchLeague"];
                return league;
            }).ToArray());
        }

        /// <summary>The teams whose name holds the search text, in the request's league when it names one.</summary>
        private JsonData TeamSearch(JsonData request)
        {
            var text = Str(request, "SearchText") ?? "";
            int leagueId = (int)request["LeagueId"];
            return List(Matches.Values.SelectMany(m => new[] { m["HomeTeam"], m["AwayTeam"] }.Select(t => new { Team = t, League = m["MatchLeague"] }))
                .Where(t => ((string)t.Team["TeamName"]).Contains(text) && (leagueId == 0 || (int)t.League["LeagueId"] == leagueId))
                .GroupBy(t => (int)t.Team["TeamId"]).Select(g =>
                {
                    var result = new JsonData();
                    result["TeamResult"] = g.First().Team;
                    result["TeamLeague"] = g.First().League;
                    return result;
                }).ToArray());
        }
    }
}
