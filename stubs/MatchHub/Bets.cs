// Stand-in for the game server (see MatchHubServer.cs): single bets and their cash-out, each
// match's stats, and the settling of a bet, which it pushes to the client.
using System;
using System.Collections.Generic;
using System.Linq;
using BestHTTP;
using LitJson;

namespace StandIn.MatchHub
{
    public partial class MatchHubServer
    {
        private int lastReceipt;

        /// <summary>The player of the request's PlayerId header, if the server knows it.</summary>
        private JsonData Caller(HTTPRequest request)
        {
            return request.Headers.TryGetValue("PlayerId", out var id) && Players.TryGetValue(id, out var player) ? player : null;
        }

        /// <summary>The player as a reply carries it: without the bets, which the client keeps itself, with the current leaderboard.</summary>
        private JsonData PlayerReply(JsonData player)
        {
            var copy = JsonMapper.ToObject(player.ToJson());
            copy["Bets"] = null;
            return WithLeaderBoard(copy);
        }

        private static JsonData Bets(JsonData player)
        {
            return player["Bets"];
        }

        /// <summary>Takes the stake from the bankroll and records the bet under a new receipt; null when the stake is not covered.</summary>
        private JsonData BetIn(JsonData player, JsonData bet)
        {
            int stake = (int)bet["BetAmount"];
            if (player == null || stake <= 0 || stake > Bankroll(player) || !Matches.TryGetValue(int.Parse((string)bet["MatchId"]), out var match)) return null;
            player["BankRoll"] = Bankroll(player) - stake;
            var placed = JsonMapper.ToObject(bet.ToJson());
            placed["Reciept"] = "R" + (++lastReceipt);
            placed["PlayerId"] = player["PlayerId"];
            placed["MatchObj"] = match;
            placed["MatchView"] = null;
            Bets(player).Add(placed);
            var reply = Json(new Dictionary<string, object> { { "Reciept", (string)placed["Reciept"] }, { "IsLevelUp", false }, { "LevelUpBonus", 0 } });
            reply["Data"] = PlayerReply(player);
            return reply;
        }

        /// <summary>Pays the bet out at its current value, stake times placed over current odds; null for an unknown receipt.</summary>
        private JsonData BetOut(JsonData player, string receipt)
        {
            var bet = player == null ? null : Find(player, receipt);
            if (bet == null) return null;
            bet["WinAmount"] = CashOutValue(bet);
            player["BankRoll"] = Bankroll(player) + (int)bet["WinAmount"];
            Remove(player, bet);
            var reply = Json(new Dictionary<string, object> { { "IsLevelUp", false }, { "LevelUpBonus", 0 } });
            reply["Data"] = PlayerReply(player);
            return reply;
        }

        private static long Bankroll(JsonData player)
        {
            return player["BankRoll"].IsLong ? (long)player["BankRoll"] : (int)player["BankRoll"];
        }

        private static JsonData Find(JsonData player, string receipt)
        {
            return Enumerable.Range(0, Bets(player).Count).Select(i => Bets(player)[i]).FirstOrDefault(b => (string)b["Reciept"] == receipt);
        }

        private void Remove(JsonData player, JsonData bet)
        {
            Settled[(string)bet["Reciept"]] = bet;
            var others = Enumerable.Range(0, Bets(player).Count).Select(i => Bets(player)[i]).Where(b => b != bet).ToArray();
            player["Bets"] = List(others);
        }

        private static double Odd(JsonData odd, int side)
        {
            return Number(odd[side == 1 ? "HomeOdd" : side == 3 ? "AwayOdd" : "XOdd"]);
        }

        /// <summary>A JSON number, whole or not.</summary>
        private static double Number(JsonData value)
        {
            return value.IsDouble ? (double)value : value.IsLong ? (long)value : (int)value;
        }

        /// <summary>SelectedOddSideEnum as an int: Home 1, Draw 2, Away 3.</summary>
        private static int CashOutValue(JsonData bet)
        {
            var odds = bet["MatchObj"]["LiveOdds"];
            var odd = Enumerable.Range(0, odds.Count).Select(i => odds[i])
                .First(o => (int)o["OddType"] == (int)bet["OddType"] && (int)o["OddSubType"] == (int)bet["OddSubType"]);
            return (int)Math.Round((int)bet["BetAmount"] * Number(bet["TransactionOdd"]) / Odd(odd, (int)bet["OddSide"]));
        }

        /// <summary>Two past meetings of the teams and the betters per side of each market.</summary>
        private JsonData GetExtendedMatchInfo(int matchId)
        {
            var match = Matches[matchId];
            var info = new JsonData();
            info["MatchId"] = matchId;
            info["HeadToHead"] = List(Meeting(match, 30, 2, 1), Meeting(match, 60, 0, 0));
            info["HomeLastMatches"] = List(Meeting(match, 7, 3, 0));
            info["AwayLastMatches"] = List(Meeting(match, 8, 1, 1));
            info["HomeAthletes"] = Athletes((string)match["HomeTeam"]["TeamName"]);
            info["AwayAthletes"] = Athletes((string)match["AwayTeam"]["TeamName"]);
            var table = new JsonData();
            table["Name"] = match["MatchLeague"]["LeagueName"];
            table["StandingsRows"] = List(Standing(match["HomeTeam"], 1, 3, 0, 0), Standing(match["AwayTeam"], 2, 2, 1, 0));
            info["StandingsTables"] = List(table);
            var bets = Players.Values.SelectMany(p => Enumerable.Range(0, Bets(p).Count).Select(i => Bets(p)[i])).Where(b => (string)b["MatchId"] == matchId.ToString()).ToList();
            var odds = match["LiveOdds"];
            info["BetStats"] = List(Enumerable.Range(0, odds.Count).Select(i =>
            {
                var odd = odds[i];
                var market = bets.Where(b => (int)b["OddType"] == (int)odd["OddType"] && (int)b["OddSubType"] == (int)odd["OddSubType"]).ToList();
                var stat = Json(new Dictionary<string, object>
                {
                    { "OddName", (string)odd["OddName"] }, { "OddType", (int)odd["OddType"] }, { "OddSubType", (int)odd["OddSubType"] },
                    { "HomeBetters", market.Count(b => (int)b["OddSide"] == 1) }, { "DrawBetters", market.Count(b => (int)b["OddSide"] == 2) },
                    { "AwayBetters", market.Count(b => (int)b["OddSide"] == 3) },
                });
                stat["BravestBetters"] = List(market.OrderByDescending(b => (int)b["BetAmount"]).Select(b => Json(new Dictionary<string, object>
                {
                    { "BetAmount", (int)b["BetAmount"] }, { "NameLabel", (string)Players[(string)b["PlayerId"]]["PlayerLabel"] },
                    { "PlayerIdContext", (string)b["PlayerId"] }, { "FBImage", "" },
                })).ToArray());
                return stat;
            }).ToArray());
            return info;
        }

        /// <summary>A line-up of six players of that team.</summary>
        private static JsonData Athletes(string team)
        {
            return List(Enumerable.Range(1, 6).Select(i => Json(new Dictionary<string, object>
            {
                { "AthleteId", i }, { "ShirtNumber", i.ToString() }, { "FirstName", team }, { "LastName", "Player " + i },
            })).ToArray());
        }

        private static JsonData Standing(JsonData team, int position, int wins, int draws, int losses)
        {
            var row = new JsonData();
            row["Position"] = position;
            row["StandingsTeam"] = team;
            row["Cols"] = Json(new Dictionary<string, object>
            {
                { "matchesTotal", (wins + draws + losses).ToString() }, { "pointsTotal", (3 * wins + draws).ToString() }, { "winTotal", wins.ToString() },
                { "drawTotal", draws.ToString() }, { "lossTotal", losses.ToString() }, { "goalDiffTotal", (wins - losses).ToString() },
            });
            return row;
        }

        private static JsonData Meeting(JsonData match, int daysAgo, int homeScore, int awayScore)
        {
            var meeting = Json(new Dictionary<string, object>
            {
                { "MatchName", (string)match["MatchName"] }, { "HomeScore", homeScore }, { "AwayScore", awayScore },
                { "DateOfMAtch", DateTime.UtcNow.AddDays(-daysAgo).ToString(DateFormat) },
            });
            meeting["HomeTeam"] = match["HomeTeam"];
            meeting["AwayTeam"] = match["AwayTeam"];
            return meeting;
        }

        /// <summary>
        /// Settles a player's bet: a win pays the stake times its odds. The result is pushed to the
        /// client as a server cash-out.
        /// </summary>
        public void SettleBet(string receipt, bool win)
        {
            var player = Players.Values.FirstOrDefault(p => Find(p, receipt) != null) ?? throw new ArgumentException("no bet has the receipt " + receipt);
            var bet = Find(player, receipt);
            int size = win ? (int)Math.Round((int)bet["BetAmount"] * Number(bet["TransactionOdd"])) : (int)bet["BetAmount"];
            if (win) player["BankRoll"] = Bankroll(player) + size;
            bet["WinAmount"] = win ? size : 0;
            Remove(player, bet);
            var broadcast = Json(new Dictionary<string, object>
            {
                { "IsLevelUp", false }, { "LevelUpBonus", 0 }, { "SessionId", "" }, { "Reciept", receipt }, { "IsWin", win }, { "WinLossSize", size },
            });
            broadcast["Data"] = PlayerReply(player);
            Push("ServerBetOut", broadcast);
        }
    }
}
