// Stand-in for the game server: the SignalR hub "MatchHub" in memory. It reads each call's JSON and
// answers JSON computed from the request and its own state (players by id, the game info). Enums
// travel as ints. Pushes and dropped connections go through its public methods, which the host and
// the tests call. It does not use the game's classes.
using System;
using System.Collections.Generic;
using System.Linq;
using BestHTTP;
using LitJson;
using StandIn.SignalR;

namespace StandIn.MatchHub
{
    public partial class MatchHubServer : IHubServer
    {
        public const int StartingBankroll = 10000;
        public const int StartingGoldenBalls = 10;

        private readonly List<HubLink> links = new List<HubLink>();
        private readonly Dictionary<HubLink, string> linkPlayers = new Dictionary<HubLink, string>();

        /// <summary>Players by id, as the server sends them.</summary>
        public readonly Dictionary<string, JsonData> Players = new Dictionary<string, JsonData>();

        /// <summary>The players' comments (rating and text).</summary>
        public readonly List<JsonData> Comments = new List<JsonData>();

        /// <summary>Every call received: the hub method and its arguments as JSON.</summary>
        public readonly List<KeyValuePair<string, string>> Calls = new List<KeyValuePair<string, string>>();

        /// <summary>The last request the server got (headers, certificate check).</summary>
        public HTTPRequest LastRequest { get; private set; }

        public int OpenConnections { get { return links.Count; } }

        public bool Open(HubLink link, HTTPRequest request)
        {
            LastRequest = request;
            links.Add(link);
            return true;
        }

        public void Close(HubLink link) { links.Remove(link); }

        public string Invoke(HubLink link, HTTPRequest request, string callJson)
        {
            LastRequest = request;
            if (request.Headers.TryGetValue("PlayerId", out var caller) && caller != "") linkPlayers[link] = caller;
            var call = JsonMapper.ToObject(callJson);
            var method = (string)call["M"];
            var args = call["A"];
            Calls.Add(new KeyValuePair<string, string>(method, args.ToJson()));
            var reply = new JsonData();
            reply["I"] = call["I"];
            switch (method)
            {
                case "GetPlayerInfo":
                    reply["R"] = WithLeaderBoard(GetPlayerInfo(args[0]));
                    linkPlayers[link] = (string)reply["R"]["PlayerId"];
                    break;
                case "GetGameInfo": reply["R"] = GameInfo(); break;
                case "GetAllFilters": reply["R"] = GetAllFilters((int)args[0]["MatchType"]); break;
                case "GetMatchesByFilter": reply["R"] = GetMatchesByFilter(args[0]); break;
                case "GetExtendedMatchInfo": reply["R"] = GetExtendedMatchInfo((int)args[0]["MatchId"]); break;
                case "BetInSingle": reply["R"] = BetIn(Caller(request), args[0]["Data"]); break;
                case "BetOutSingle": reply["R"] = BetOut(Caller(request), (string)args[0]["Reciept"]); break;
                case "BetInMultiple": reply["R"] = BetInMultiple(Caller(request), args[0]["Data"]); break;
                case "BetOutMultiple": reply["R"] = BetOutMultiple(Caller(request), args[0]["Reciepts"]); break;
                case "AddRemoveFavorite": reply["R"] = AddRemoveFavorite(Caller(request), args[0]["TeamId"], (int)args[0]["FavoriteAction"]); break;
                case "GetBetInfo": reply["R"] = GetBetInfo((string)args[0]["Reciept"]); break;
                case "GetInitSettingsLeagues": reply["R"] = InitSettingsLeagues(); break;
                case "GetTeamSearchResult": reply["R"] = TeamSearch(args[0]); break;
                case "CreateComment": Comments.Add(args[0]); reply["R"] = true; break;
                case "SetFTUECompleted": reply["R"] = SetFTUECompleted(Caller(request), (int)args[0]["FTUEType"]); break;
                case "GetMultiplayerRooms": reply["R"] = GetMultiplayerRooms(args[0]); break;
                case "JoinMultiplayerRoom": reply["R"] = JoinRoom(Caller(request), (string)args[0]["MultiplayerRoomId"], (int)args[0]["JoinSide"]); break;
                case "CreateMultiplayerRoom": reply["R"] = CreateRoom(Caller(request), args[0]); break;
                case "AddPlayersToRoom": reply["R"] = AddPlayersToRoom(args[0]); break;
                case "PlacePurchase": reply["R"] = PlacePurchase(Caller(request), args[0]); break;
                case "CollectBonus": reply["R"] = CollectBonus(Caller(request), (int)args[0]["BonusType"]); break;
                case "AwardCurrency": reply["R"] = Award(Caller(request), (int)args[0]["Amount"]); break;
                case "GetPeriodicLeaderBoardStatus": reply["R"] = LeaderBoardStatus(Caller(request)); break;
                case "GetSpecificMultiplayerRoom": reply["R"] = Rooms.TryGetValue((string)args[0]["RoomId"], out var room) ? room : null; break;
                default: reply["E"] = "Unknown hub method " + method; break;
            }
            // A lookup that finds nothing answers a null result; any other refused call, an error.
            if (reply.ContainsKey("R") && reply["R"] == null && method != "GetBetInfo" && method != "GetSpecificMultiplayerRoom") reply["E"] = method + " refused";
            return reply.ToJson();
        }

        /// <summary>Drops every open connection, as a lost network does.</summary>
        public void DropConnections()
        {
            foreach (var link in links.ToArray()) link.Drop();
            links.Clear();
        }

        /// <summary>The connections start reconnecting.</summary>
        public void Reconnecting()
        {
            foreach (var link in links) link.Reconnecting();
        }

        /// <summary>The connections are back.</summary>
        public void Reconnected()
        {
            foreach (var link in links) link.Reconnected();
        }

        /// <summary>Tells every client that its player id logged in on another device.</summary>
        public void ForceLogout() { Push("ServerForceLogout"); }

        private void Push(string method, params JsonData[] args)
        {
            PushTo(links, method, args);
        }

        private void PushTo(IEnumerable<HubLink> to, string method, params JsonData[] args)
        {
            var call = new JsonData();
            call["H"] = "MatchHub";
            call["M"] = method;
            call["A"] = List(args);
            var message = new JsonData();
            message["M"] = List(call);
            foreach (var link in to.ToArray()) link.Push(message.ToJson());
        }

        /// <summary>
        /// The player of the request's id, else of its Facebook id, else a new player (a Facebook
        /// player when a Facebook id is sent; a new id when no id is sent).
        /// </summary>
        private JsonData GetPlayerInfo(JsonData request)
        {
            var id = Str(request, "PlayerId");
            var facebookId = Str(request, "FacebookId");
            if (!string.IsNullOrEmpty(id) && Players.TryGetValue(id, out var player)) return player;
            player = string.IsNullOrEmpty(facebookId) ? null : Players.Values.FirstOrDefault(p => Str(p, "FacebookId") == facebookId);
            if (player != null) return player;
            player = NewPlayer(string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString("N") : id);
            if (!string.IsNullOrEmpty(facebookId))
            {
                player["FacebookId"] = facebookId;
                player["RegistrationType"] = 1;
                player["PlayerLabel"] = Str(request, "FacebookFirstName") + " " + Str(request, "FacebookLastName");
                player["ProfilePictureUrl"] = Str(request, "FacebookProfilePic");
            }
            Players[(string)player["PlayerId"]] = player;
            return player;
        }

        // FTUETypeENUM in its order.
        private static readonly string[] Tutorials = { "Main", "RealWorld", "BetIn", "Virtual", "MPLobby", "MPJoin", "MPCreate", "SideMenu" };

        /// <summary>Stores that the player finished that tutorial.</summary>
        private static JsonData SetFTUECompleted(JsonData player, int tutorial)
        {
            if (player == null) return null;
            player["FTUEStatus"][Tutorials[tutorial] + "FTUECompleted"] = true;
            if (player.ContainsKey(Tutorials[tutorial] + "FTUECompleted")) player[Tutorials[tutorial] + "FTUECompleted"] = true;
            return true;
        }

        private static JsonData NewPlayer(string id)
        {
            var player = Json(new Dictionary<string, object>
            {
                { "PlayerId", id }, { "FacebookId", "" }, { "PlayerLabel", "Guest" }, { "BankRoll", StartingBankroll },
                { "GoldenBalls", StartingGoldenBalls }, { "Level", 1 }, { "Experience", 0 },
                { "ExperienceProgressPercent", 0 }, { "RegistrationType", 0 }, { "Country", "" },
                { "RealWorldFTUECompleted", false }, { "VirtualFTUECompleted", false },
            });
            player["CurrentLevelDetails"] = Level(1);
            player["FTUEStatus"] = Json(new[] { "Virtual", "RealWorld", "Main", "BetIn", "SideMenu", "MPLobby", "MPJoin", "MPCreate" }
                .ToDictionary(f => f + "FTUECompleted", f => (object)false));
            player["Performance"] = Json(new Dictionary<string, object>
            {
                { "BiggestWin", 0 }, { "WinRatio", 0 }, { "TotalWins", 0 }, { "TotalLosses", 0 },
            });
            player["Performance"]["SportPerformance"] = List();
            foreach (var list in new[] { "Bets", "FavoriteTeams", "EventMessages", "LeaderBoard", "CountryLeaderBoard", "FriendsLeaderBoard", "PeriodicLeaderBoard" })
            {
                player[list] = List();
            }
            return player;
        }

        private static JsonData Level(int number)
        {
            return Json(new Dictionary<string, object>
            {
                { "LevelName", "Level " + number }, { "LevelNumber", number }, { "MinimumBet", 10 * number },
                { "MaximumBet", 1000 * number }, { "RequiredXp", 1000 * number }, { "ReachingBonus", 500 * number },
                { "BetInXp", 10 }, { "BetOutXp", 5 },
            });
        }

        /// <summary>Credit and golden-ball packs, levels, room stakes and bonus lengths.</summary>
        private static JsonData GameInfo()
        {
            var info = Json(new Dictionary<string, object>
            {
                { "FTUEBonus", 1000 }, { "OriginalRMCost", 9.99 },
                { "BronzeMultiplayerCoins", 100 }, { "BronzeMultiplayerBalls", 1 },
                { "SilverMultiplayerCoins", 500 }, { "SilverMultiplayerBalls", 2 },
                { "GoldMultiplayerCoins", 1000 }, { "GoldMultiplayerBalls", 3 },
                { "PlatinumMultiplayerCoins", 5000 }, { "PlatinumMultiplayerBalls", 4 },
                { "DiamondMultiplayerCoins", 10000 }, { "DiamondMultiplayerBalls", 5 },
                { "QuickBonusLengthSeconds", 600 }, { "DailyBonusLengthMinutes", 1440 },
            });
            info["CreditPacks"] = List(Pack(1, "Handful of coins", 0.99, 5000, 0), Pack(2, "Bag of coins", 4.99, 30000, 0), Pack(3, "Chest of coins", 9.99, 75000, 0));
            info["GBCreditPacks"] = List(Pack(11, "Few golden balls", 0.99, 10, 1), Pack(12, "Sack of golden balls", 4.99, 60, 1));
            info["SaleItem"] = Pack(21, "Sale", 4.99, 75000, 0);
            info["SaleItem"]["IsSale"] = true;
            info["GameLevels"] = List(Enumerable.Range(1, 10).Select(Level).ToArray());
            return info;
        }

        private static JsonData Pack(int serial, string name, double cost, int amount, int type)
        {
            return Json(new Dictionary<string, object>
            {
                { "PackName", name }, { "PackSerial", serial }, { "RMCost", cost }, { "CreditAmount", amount },
                { "IsBestValue", serial == 3 }, { "IsMostPopular", serial == 2 }, { "IsSale", false },
                { "GoogleId", "pack_" + serial }, { "AppleId", "pack_" + serial }, { "FacebookId", "pack_" + serial },
                { "PackType", type },
            });
        }

        /// <summary>A string member of a JSON object; null when missing or null.</summary>
        private static string Str(JsonData data, string key)
        {
            return data.ContainsKey(key) && data[key] != null && data[key].IsString ? (string)data[key] : null;
        }

        internal static JsonData Json(Dictionary<string, object> values)
        {
            var data = new JsonData();
            data.SetJsonType(JsonType.Object);
            foreach (var pair in values) data[pair.Key] = Value(pair.Value);
            return data;
        }

        private static JsonData Value(object value)
        {
            switch (value)
            {
                case int i: return new JsonData(i);
                case long l: return new JsonData(l);
                case double d: return new JsonData(d);
                case bool b: return new JsonData(b);
                case string s: return new JsonData(s);
                default: return (JsonData)value;
            }
        }

        internal static JsonData List(params JsonData[] items)
        {
            var data = new JsonData();
            data.SetJsonType(JsonType.Array);
            foreach (var item in items) data.Add(item);
            return data;
        }
    }
}
