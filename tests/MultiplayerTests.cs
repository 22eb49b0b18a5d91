/*
 * Checks the multiplayer lobby, room details and live room events against the test server that
 * Play.Start returns. OpenMultiplayer does the lobby button's work by asking MPFilterModel and
 * ServerAzure directly for public rooms with every filter. Filters and rooms are then driven with
 * Host.Execute clicks, and server-side changes are pushed with calls such as UpdateMatch,
 * PlayerJoin and SettleRoom. Each such step is followed by Engine.Run so the game processes it
 * before labels, Rooms() or injected models are read.
 */
using System.Linq;
using Assets.Scripts.IOC.Signal;
using StandIn;
using Xunit;

public class MultiplayerTests
{
    /// <summary>
    /// Prefix of every room details label path used below.
    /// </summary>
    private const string Details = "GameRoot/RoomDetails/";

    /// <summary>The lobby's multiplayer button (outside this slice): public rooms, all filters.</summary>
    private static void OpenMultiplayer()
    {
        // Initialises the filters for public rooms, then asks for the real-world room list; the
        // one second of engine time lets the answer build the list.
        Play.Get<MPFilterModel>().InitializeRequestToGetAllMultiplayerFilters(RoomTypeEnum.Public);
        Play.Get<ServerAzure>().GetRoomListAllFilters(MatchTypeEnum.RealWorld);
        Engine.Run(1);
    }

    private static string[] Rooms()
    {
        // Room ids in scene order of the active RoomItem_ objects, so comparing arrays also checks
        // the list's sort order.
        return Engine.SceneObjects().Where(go => go.activeInHierarchy && go.name.StartsWith("RoomItem_"))
            .Select(go => go.GetComponent<MPRoomItemView>().RoomId).ToArray();
    }

    [Fact]
    public void M1_LobbyOpensOnTheLiveRoomsOfAllSports()
    {
        Play.Start();
        OpenMultiplayer();

        Assert.True(Play.Shown("Multiplayer"));
        Assert.Equal("All Sports", Play.Get<MPFilterModel>().ActiveSport);
        Assert.Equal(new[] { "room-1", "room-2", "room-3" }, Rooms());
        // The header above the first item names the league of room-1.
        Assert.Equal("Premier Division", Play.Label("GameRoot/Multiplayer/RoomList/RoomListContainer/RoomItemLeagueHeader_0"));
    }

    [Fact]
    public void M2_FiltersListTheirRoomsLiveFirstThenByDate()
    {
        var server = Play.Start();
        OpenMultiplayer();

        Host.Execute("click MPBasketball");
        Engine.Run(1);
        // The basketball filter leaves a single room.
        Assert.Equal(new[] { "room-3" }, Rooms());
        Host.Execute("click MPSoccer");
        Engine.Run(1);
        Host.Execute("click MPStatusAll");
        Engine.Run(1);
        // MPStatusAll widens the soccer list to every status: live room-1 comes first, then the
        // rest by date, as the test name says.
        Assert.Equal(new[] { "room-1", "room-4", "room-6", "room-2" }, Rooms());
        // These three clicks share one Engine.Run; country and league buttons are named "MP" plus
        // their text.
        Host.Execute("click MPStatusMore");
        Host.Execute("click MPSpain");
        Host.Execute("click MPPrimera Liga");
        Engine.Run(1);
        Assert.Equal(new[] { "room-2" }, Rooms());
        // Switching to private rooms leaves nothing matching these filters.
        Host.Execute("click PrivateButton");
        Engine.Run(1);
        Assert.Empty(Rooms());

        // A league named as one of another country picks the league of the chosen country.
        server.Matches[1005]["MatchLeague"]["LeagueName"] = "Premier Division";
        // OpenMultiplayer is called again so the list is rebuilt from the renamed league, then the
        // same click path picks Spain before the league.
        OpenMultiplayer();
        Host.Execute("click MPSoccer");
        Engine.Run(1);
        Host.Execute("click MPStatusAll");
        Engine.Run(1);
        Host.Execute("click MPStatusMore");
        Host.Execute("click MPSpain");
        Host.Execute("click MPPremier Division");
        Engine.Run(1);
        // Only room-2 is listed, so the league is matched within the chosen country and not by its
        // name alone.
        Assert.Equal(new[] { "room-2" }, Rooms());
    }

    [Fact]
    public void M3_RoomTapOpensItsDetails()
    {
        var server = Play.Start();
        OpenMultiplayer();

        Host.Execute("click RoomItem_0");
        Engine.Run(1);

        // The first item is room-1; its details show the home team and a bank of 200.
        Assert.Equal("room-1", Play.Get<RoomDetailesModel>().SelectedRoomModel.RoomId);
        Assert.Equal("Northbridge", Play.Label(Details + "MatchDetails/TeamsContainer/HomeTeam/TeamName"));
        Assert.Equal("200", Play.Label(Details + "InfoScrollView/0_MatchDetails/BankForMatch/CountCoints"));

        // A 2-0 score for match 1001 pushed from the server updates the open details without
        // reopening them.
        server.UpdateMatch(1001, 2, 0);
        Engine.Run(1);
        Assert.Equal("2", Play.Label(Details + "MatchDetails/Flag/ScoreContainer/HomeScore"));
    }

    [Fact]
    public void M7_RoomDetailsShowTheMatchInfo()
    {
        var server = Play.Start();
        OpenMultiplayer();

        Host.Execute("click RoomItem_0");
        Engine.Run(1);

        Assert.Equal(1001, Play.Get<ExtendedMatchModel>().MatchId);
        Assert.Equal("2 : 1 W", Play.Label(Details + "InfoScrollView/3_HeadToHead/HeadToHeadContainer/HeadToHeadItem_0/Score"));
        // && binds tighter than ||, so this counts active left items plus active right items, 12
        // in all.
        Assert.Equal(12, Engine.SceneObjects().Count(go => go.activeInHierarchy && go.name.StartsWith("TeamLeftItem_") || go.activeInHierarchy && go.name.StartsWith("TeamRightItem_")));
        // Screen lines read "path: text"; the standings row is matched by the end of its line.
        Assert.Contains(Host.Screen(), line => line.EndsWith("StandingsItem_0/Values: 3 9 3 0 0 3"));
        Assert.Contains(Host.Screen(), line => line.EndsWith("/Score: 3 : 0"));

        // A Football table starts with the wins.
        Host.Execute("click BackButton");
        Engine.Run(1);
        // The sport rename only shows after going back and reopening the room.
        server.Matches[1001]["MatchSport"]["SportName"] = "Football";
        OpenMultiplayer();
        Host.Execute("click RoomItem_0");
        Engine.Run(1);
        Assert.Equal("W", Play.Label(Details + "InfoScrollView/5_Standings/ColumnsGrid/Column1"));
        // A Football table starts with the W column and its row ends in two dashes.
        Assert.Contains(Host.Screen(), line => line.EndsWith("/Values: 3 0 0 - -"));
    }

    [Fact]
    public void M4_InviteOpensTheRoom()
    {
        Play.Start();

        // Opening by signal, as an invite does, shows the details without the list being open
        // first.
        Play.Get<GetExtendedRoomDetailsCommandSignal>().Dispatch("room-2");
        Engine.Run(1);

        Assert.True(Play.Shown("RoomDetails"));
        Assert.Equal("Valle Verde", Play.Label(Details + "MatchDetails/TeamsContainer/HomeTeam/TeamName"));

        Host.Execute("click BackButton");
        Engine.Run(1);
        Assert.False(Play.Shown("RoomDetails"));
        // Back from an invite-opened room lands on the full room list.
        Assert.Equal(new[] { "room-1", "room-2", "room-3" }, Rooms());

        Play.Get<GetExtendedRoomDetailsCommandSignal>().Dispatch("room-99");
        Engine.Run(1);
        // An unknown room id must not leave the UILocker up.
        Assert.False(Play.Shown("UILocker"));
    }

    [Fact]
    public void M10_PlayerJoinRaisesTheBetters()
    {
        var server = Play.Start();
        OpenMultiplayer();
        Host.Execute("click RoomItem_0");
        Engine.Run(1);

        // Eve joins room-1 on side 1: the home count becomes 2 and the bank goes from 200 to 300,
        // so this join adds 100.
        server.PlayerJoin("room-1", "Eve", 1);
        Engine.Run(1);

        Assert.Equal("2", Play.Label(Details + "InfoScrollView/0_MatchDetails/PeopleMeter/HomeCountPeople/Count"));
        Assert.Equal("300", Play.Label(Details + "InfoScrollView/0_MatchDetails/BankForMatch/CountCoints"));
    }

    [Fact]
    public void M11_RoomResultPaysThePlayer()
    {
        var server = Play.Start();
        Host.Execute("click FBLogInButton");
        RoomTests.OpenRoom(0);
        Host.Execute("click JoinPublicRoomButton");
        Host.Execute("click RoomBetHome");
        Engine.Run(2);
        // Going back first means the result arrives while the player is on the list and not in the
        // room.
        Host.Execute("click BackButton");
        Engine.Run(1);

        server.SettleRoom("room-1", 1);
        Engine.Run(2);

        Assert.True(Play.Get<PopUpNotificationModel>().IsWin);
        Assert.Equal("room-1", Play.Get<PopUpNotificationModel>().RoomId);
        // 10,050 after the win, starting from the 10,000 balance a fresh game shows.
        Assert.Equal("10,050", Play.Label("GameRoot/TopMenu/MainInfo/BankrollGoldCoin/Label"));
        // The room item is found by RoomId because its list index is not fixed, and then clicked
        // by its object name.
        Host.Execute("click " + Engine.SceneObjects().First(go => go.activeInHierarchy && go.name.StartsWith("RoomItem_") && go.GetComponent<MPRoomItemView>().RoomId == "room-1").name);
        Engine.Run(1);
        Assert.True(Play.Shown("WinPanel"));
    }

    [Fact]
    public void S11_MultiplayerTutorialLockerOpensTheBetSizePopup()
    {
        Play.Start();
        bool betSize = false;
        // The flag records whether the create button raised the bet size popup signal.
        Play.Get<ShowPopUpBetSizeSignal>().AddListener(() => betSize = true);
        Assert.False(Play.Shown("MPTutorialLocker"));

        Play.Get<MPTutorialLockerSignal>().Dispatch();
        Assert.True(Play.Shown("MPTutorialLocker"));
        // No Engine.Run is needed: the signal and the locker hiding both happen during the click.
        Host.Execute("click CreateRoomButton");

        Assert.True(betSize);
        Assert.False(Play.Shown("MPTutorialLocker"));
    }
}
