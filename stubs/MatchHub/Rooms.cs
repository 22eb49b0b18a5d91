// Stand-in for the game server (see MatchHubServer.cs): multiplayer rooms on its matches, with a few
// other players in them, and the joins and results it pushes.
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace StandIn.MatchHub
{
    public partial class MatchHubServer
    {
        // RoomTypeEnum Public 0, Private 1; SelectedOddSideEnum Undefined 0, Home 1, Draw 2, Away 3.
        private static readonly string[] Sides = { "", "HomeBetters", "DrawBetters", "AwayBetters" };

        /// <summary>The rooms by id, as the server sends them.</summary>
        public readonly Dictionary<string, JsonData> Rooms = new Dictionary<string, JsonData>();

        private void AddRooms()
        {
            AddRoom("room-1", 1001, 0, 100, 1, Other("Ana"), 1, Other("Ben"), 3);
            AddRoom("room-2", 1005, 0, 500, 2, Other("Cleo"), 1);
            AddRoom("room-3", 2001, 0, 1000, 3, Other("Ben"), 3);
            AddRoom("room-6", 1003, 0, 100, 1, Other("Eli"), 1);
            AddRoom("room-4", 1002, 0, 100, 1, Other("Dan"), 2);
            AddRoom("room-5", 3001, 1, 100, 1, Other("Ana"), 1);
        }

        /// <summary>A player of the room lists who is not a client here.</summary>
        private static JsonData Other(string name)
        {
            return Json(new Dictionary<string, object> { { "PlayerId", "player-" + name }, { "PlayerLabel", name }, { "FacebookId", "" } });
        }

        /// <summary>A room on that match, created by its first better; betters come as player, side pairs.</summary>
        private void AddRoom(string id, int matchId, int type, int stake, int balls, params object[] betters)
        {
            var room = Json(new Dictionary<string, object>
            {
                { "RoomId", id }, { "RoomMatchId", matchId }, { "RoomType", type }, { "RoomStake", stake }, { "RoomGoldenBallStake", balls },
                { "TotalPot", 0 }, { "TotalGoldenBalls", 0 }, { "RoomFinalSide", 0 }, { "RoomStatus", 0 },
            });
            room["RoomMatch"] = Matches[matchId];
            room["CreatingPlayer"] = (JsonData)betters[0];
            room["Authorized"] = List();
            for (int side = 1; side <= 3; side++) room[Sides[side]] = List();
            for (int i = 0; i < betters.Length; i += 2)
            {
                if ((int)betters[i + 1] > 0) AddBetter(room, (JsonData)betters[i], (int)betters[i + 1]);
            }
            Rooms[id] = room;
        }

        private static void AddBetter(JsonData room, JsonData player, int side)
        {
            room[Sides[side]].Add(player);
            room["TotalPot"] = (int)room["TotalPot"] + (int)room["RoomStake"];
            room["TotalGoldenBalls"] = (int)room["TotalGoldenBalls"] + (int)room["RoomGoldenBallStake"];
            for (int s = 1; s <= 3; s++) room[Sides[s].Replace("Betters", "Count")] = room[Sides[s]].Count;
        }

        /// <summary>The rooms of the request's type, status, and sport, country or league.</summary>
        private JsonData GetMultiplayerRooms(JsonData request)
        {
            int requestType = (int)request["RequestType"];
            bool liveOnly = (int)request["MatchStatus"] == 1;
            return List(Rooms.Values.Where(room =>
            {
                var m = room["RoomMatch"];
                return (int)room["RoomType"] == (int)request["RoomType"]
                    && (!liveOnly || IsLive(m))
                    && (requestType < 1 || (int)m["MatchSport"]["SportId"] == (int)request["SportId"])
                    && (requestType < 2 || (int)m["MatchLeague"]["LeagueCountry"]["CountryId"] == (int)request["CountryId"])
                    && (requestType < 3 || (int)m["MatchLeague"]["LeagueId"] == (int)request["LeagueId"]);
            }).ToArray());
        }

        /// <summary>
        /// Takes the room's stake in coins and golden balls and adds the player on that side; null
        /// when the player can't pay or is in the room already.
        /// </summary>
        private JsonData JoinRoom(JsonData player, string roomId, int side)
        {
            if (player == null || side < 1 || side > 3 || !Rooms.TryGetValue(roomId, out var room)) return null;
            if (new[] { 1, 2, 3 }.Any(s => Betters(room, s).Any(b => (string)b["PlayerId"] == (string)player["PlayerId"]))) return null;
            int stake = (int)room["RoomStake"], balls = (int)room["RoomGoldenBallStake"];
            if (Bankroll(player) < stake || (int)player["GoldenBalls"] < balls) return null;
            player["BankRoll"] = Bankroll(player) - stake;
            player["GoldenBalls"] = (int)player["GoldenBalls"] - balls;
            AddBetter(room, player, side);
            return PlayerReply(player);
        }

        /// <summary>A new room on the request's match, the creator joining on the request's side.</summary>
        private JsonData CreateRoom(JsonData player, JsonData request)
        {
            var room = request["Room"];
            if (player == null || !Matches.ContainsKey((int)room["RoomMatchId"])) return null;
            var id = "room-" + (Rooms.Count + 1);
            AddRoom(id, (int)room["RoomMatchId"], (int)room["RoomType"], (int)room["RoomStake"], (int)room["RoomGoldenBallStake"], player, 0);
            Rooms[id]["CreatingPlayer"] = player;
            var joined = JoinRoom(player, id, (int)request["JoinSide"]);
            if (joined == null)
            {
                Rooms.Remove(id);
                return null;
            }
            var reply = new JsonData();
            reply["UpdatedPlayer"] = joined;
            reply["Room"] = Rooms[id];
            return reply;
        }

        /// <summary>The request's players may now join the room.</summary>
        private JsonData AddPlayersToRoom(JsonData request)
        {
            if (!Rooms.TryGetValue((string)request["RoomId"], out var room)) return false;
            for (int i = 0; i < request["PlayerList"].Count; i++) room["Authorized"].Add(request["PlayerList"][i]);
            return true;
        }

        private static IEnumerable<JsonData> Betters(JsonData room, int side)
        {
            return Enumerable.Range(0, room[Sides[side]].Count).Select(i => room[Sides[side]][i]);
        }

        /// <summary>Another player joins a room on that side (1 home, 2 draw, 3 away); pushed to every client.</summary>
        public void PlayerJoin(string roomId, string name, int side)
        {
            var player = Other(name);
            AddBetter(Rooms[roomId], player, side);
            var broadcast = Json(new Dictionary<string, object> { { "SessionId", "" }, { "RoomId", roomId }, { "Side", side } });
            broadcast["JoiningPlayer"] = player;
            Push("ServerMultiplayerPlayerJoin", broadcast);
        }

        /// <summary>
        /// The room's match ended with that side winning: the end is pushed as a match update, the
        /// winners share the pot and each client player in the room is told its result.
        /// </summary>
        public void SettleRoom(string roomId, int winningSide)
        {
            var room = Rooms[roomId];
            room["RoomMatch"]["Status"] = 4;
            PushMatch(room["RoomMatch"]);
            room["RoomFinalSide"] = winningSide;
            var winners = Betters(room, winningSide).ToList();
            foreach (var side in new[] { 1, 2, 3 })
            {
                foreach (var better in Betters(room, side))
                {
                    if (!Players.TryGetValue((string)better["PlayerId"], out var player)) continue;
                    bool win = side == winningSide;
                    if (win) player["BankRoll"] = Bankroll(player) + (int)room["TotalPot"] / winners.Count;
                    var broadcast = Json(new Dictionary<string, object> { { "IsLevelUp", false }, { "IsWin", win }, { "SessionId", "" }, { "LevelUpBonus", 0 }, { "RoomId", roomId } });
                    broadcast["Data"] = PlayerReply(player);
                    PushTo(linkPlayers.Where(l => l.Value == (string)player["PlayerId"]).Select(l => l.Key), "ServerMultiplayerBetOut", broadcast);
                }
            }
        }
    }
}
