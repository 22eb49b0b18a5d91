// Stand-in for the game server (see MatchHubServer.cs): purchases, bonuses and awards credited to
// the player, and the periodic leaderboard with its expiry and winner's prize.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace StandIn.MatchHub
{
    public partial class MatchHubServer
    {
        // BonusTypeEnum Daily 0, Quick 1, Award 2, LeaderBoard 3; CreditPackType Coins 0, golden balls 1.
        public const int QuickBonus = 50;
        public const int DailyBonus = 500;
        public const int LeaderBoardPrize = 2000;

        /// <summary>The periodic leaderboard's end in engine seconds: the client counts it down on engine time.</summary>
        private float leaderBoardEnds = Engine.Time + 86400;
        private readonly HashSet<string> leaderBoardPaid = new HashSet<string>();

        /// <summary>Credits the pack of the serial to a purchase with a receipt the store issued for a paid purchase, once; null otherwise.</summary>
        private JsonData PlacePurchase(JsonData player, JsonData request)
        {
            var info = GameInfo();
            var packs = new[] { info["CreditPacks"], info["GBCreditPacks"] }.SelectMany(l => Enumerable.Range(0, l.Count).Select(i => l[i])).Append(info["SaleItem"]);
            var pack = packs.FirstOrDefault(p => (int)p["PackSerial"] == (int)request["CreditPackSerial"]);
            if (player == null || pack == null || !UnityEngine.Purchasing.UnityPurchasing.PaidReceipts.Remove(Str(request, "Receipt") ?? "")) return null;
            if ((int)pack["PackType"] == 0) player["BankRoll"] = Bankroll(player) + (int)pack["CreditAmount"];
            else player["GoldenBalls"] = (int)player["GoldenBalls"] + (int)pack["CreditAmount"];
            return PlayerReply(player);
        }

        /// <summary>
        /// The quick and daily bonuses once their time has come (the next one's time is set), the
        /// leaderboard prize to its winner once; null when not due, but the player unchanged for a
        /// daily bonus.
        /// </summary>
        private JsonData CollectBonus(JsonData player, int bonusType)
        {
            if (player == null) return null;
            var now = DateTime.UtcNow;
            if (bonusType == 3)
            {
                if (Engine.Time < leaderBoardEnds || !leaderBoardPaid.Add((string)player["PlayerId"]) || Position(player) != 1) return null;
                return Award(player, LeaderBoardPrize);
            }
            var prefix = bonusType == 1 ? "Quick" : "Daily";
            var next = Str(player, "Next" + prefix + "Bonus");
            if (next != null && DateTime.Parse(next, System.Globalization.CultureInfo.InvariantCulture) > now) return bonusType == 0 ? PlayerReply(player) : null;
            player["Last" + prefix + "Bonus"] = now.ToString(DateFormat);
            player["Next" + prefix + "Bonus"] = (bonusType == 1 ? now.AddSeconds(600) : now.AddMinutes(1440)).ToString(DateFormat);
            return Award(player, bonusType == 1 ? QuickBonus : DailyBonus);
        }

        private JsonData Award(JsonData player, int amount)
        {
            if (player == null || amount <= 0) return null;
            player["BankRoll"] = Bankroll(player) + amount;
            return PlayerReply(player);
        }

        /// <summary>The periodic leaderboard ends that many seconds from now.</summary>
        public void EndLeaderBoardIn(int seconds)
        {
            leaderBoardEnds = Engine.Time + seconds;
        }

        /// <summary>The leaderboard's end as a date, rounded up to the second so that no countdown ends before it.</summary>
        private string LeaderBoardExpiration()
        {
            return DateTime.UtcNow.AddSeconds(leaderBoardEnds - Engine.Time).AddTicks(TimeSpan.TicksPerSecond - 1).ToString(DateFormat);
        }

        /// <summary>Players by bankroll, richest first; the client players and two others.</summary>
        private List<JsonData> LeaderBoard()
        {
            var others = new[] { Other("Ana"), Other("Ben") };
            others[0]["BankRoll"] = 9000;
            others[1]["BankRoll"] = 8000;
            return Players.Values.Concat(others).OrderByDescending(p => p["BankRoll"].IsLong ? (long)p["BankRoll"] : (int)p["BankRoll"]).ToList();
        }

        private int Position(JsonData player)
        {
            return LeaderBoard().FindIndex(p => (string)p["PlayerId"] == (string)player["PlayerId"]) + 1;
        }

        private JsonData LeaderBoardItems()
        {
            var board = LeaderBoard();
            return List(board.Select((p, i) =>
            {
                var item = Json(new Dictionary<string, object> { { "PlayerName", Str(p, "PlayerLabel") }, { "PlayerId", (string)p["PlayerId"] }, { "Position", i + 1 }, { "FacebookProfilePic", "" } });
                item["Perf"] = Json(new Dictionary<string, object> { { "BiggestWin", 0 } });
                return item;
            }).ToArray());
        }

        private JsonData WithLeaderBoard(JsonData player)
        {
            player["PeriodicLeaderBoard"] = LeaderBoardItems();
            player["PeriodicLeaderBoardExpiration"] = LeaderBoardExpiration();
            player["Performance"]["PeriodicLeaderBoardPosition"] = Position(player);
            return player;
        }

        private JsonData LeaderBoardStatus(JsonData player)
        {
            if (player == null) return null;
            var status = Json(new Dictionary<string, object> { { "PeriodicLeaderBoardExpiration", LeaderBoardExpiration() }, { "LeaderBoardPosition", Position(player) } });
            status["LeaderBoardItems"] = LeaderBoardItems();
            return status;
        }
    }
}
