/*
 * Exercises joining, viewing and creating multiplayer rooms. OpenRoom does the lobby button's work
 * through MPFilterModel and ServerAzure and then taps one room of the list; FriendsTests and
 * MultiplayerTests reuse it. Each test starts with Play.Start, steers the game with clicks and
 * signals, gives the engine time after each server call, and checks the coin label,
 * PlayerInfoModel, RoomDetailesModel and the test server's room records.
 */
using System.Linq;
using Assets.Scripts.IOC.Signal;
using Facebook.Unity;
using StandIn;
using Xunit;

public class RoomTests
{
    private const string Credits = "GameRoot/TopMenu/MainInfo/BankrollGoldCoin/Label";

    /// <summary>The lobby's multiplayer button (outside this slice), then a tap on that room of the list.</summary>
    internal static void OpenRoom(int item)
    {
        // Same two calls as MultiplayerTests.OpenMultiplayer; item is the zero-based RoomItem_
        // index.
        Play.Get<MPFilterModel>().InitializeRequestToGetAllMultiplayerFilters(RoomTypeEnum.Public);
        Play.Get<ServerAzure>().GetRoomListAllFilters(MatchTypeEnum.RealWorld);
        Engine.Run(1);
        Host.Execute("click RoomItem_" + item);
        Engine.Run(1);
    }

    [Fact]
    public void M5_JoiningARoomPaysTheStakeAndListsThePlayer()
    {
        var server = Play.Start();
        MessageBoxInfo message = null;
        Play.Get<ShowMessageBoxSignal>().AddListener(m => message = m);
        OpenRoom(1);
        Host.Execute("click JoinPublicRoomButton");
        // Without a Facebook login, joining only raises a FacebookLoginization message.
        Assert.Equal(PopUpMessageType.FacebookLoginization, message.MessageType);

        FB.LogInWithReadPermissions();
        // With no golden balls, joining opens the cashier instead.
        Play.Get<PlayerInfoModel>().GoldenBalls = 0;
        Host.Execute("click JoinPublicRoomButton");
        Assert.True(Play.Shown("PopUpCashier"));
        Host.Execute("click CashierClose");
        Play.Get<PlayerInfoModel>().GoldenBalls = 10;

        Host.Execute("click JoinPublicRoomButton");
        // "500 / 2" is 500 coins and 2 golden balls, as the checks below bear out: 10,000 becomes
        // 9,500 and 10 becomes 8.
        Assert.Equal("500 / 2", Play.Label("GameRoot/RoomBetIn/Stake"));
        Host.Execute("click RoomBetAway");
        Engine.Run(2);

        Assert.Equal("9,500", Play.Label(Credits));
        Assert.Equal(8, Play.Get<PlayerInfoModel>().GoldenBalls);
        Assert.False(Play.Shown("RoomBetIn"));
        Assert.Equal(SelectedOddSideEnum.Away, Play.Get<RoomDetailesModel>().SelectedRoomModel.JoinedSide());
        // The test server lists the player among room-2's away betters.
        Assert.Equal(1, server.Rooms["room-2"]["AwayBetters"].Count);
    }

    [Fact]
    public void M6_RoomPeopleListsTheSidesPlayers()
    {
        var server = Play.Start();
        // Eve and Fay join room-1 on side 1 before it is opened.
        server.PlayerJoin("room-1", "Eve", 1);
        server.PlayerJoin("room-1", "Fay", 1);
        OpenRoom(0);

        // The people area's onClick delegates are run directly instead of through a click command.
        EventDelegate.Execute(Engine.SceneObjects().Single(go => go.name == "HomePercentPeople").GetComponent<UIEventTrigger>().onClick);

        Assert.True(Play.Shown("RoomPeopels"));
        var rows = Host.Screen().Where(l => l.StartsWith("GameRoot/RoomPeopels/UsersList/WrapContainer/")).ToList();
        // Split(": ")[1] keeps the text after the path: Ana, Eve, Fay and an empty trailing row.
        Assert.Equal(new[] { "Ana", "Eve", "Fay", "" }, rows.Select(l => l.Split(": ")[1]));
        Host.Execute("click AwayBetsTarget");
        // The away tab lists Ben first.
        Assert.Contains(Host.Screen(), l => l.EndsWith("BettersContainer_0/First: Ben"));
    }

    [Fact]
    public void M8_CreatingARoomPaysItsStakeAndOpensIt()
    {
        var server = Play.Start();
        // Ana is the only Facebook friend, so she is the one the private room invites.
        FB.Friends.Add(new System.Collections.Generic.KeyValuePair<string, string>("id-Ana", "Ana"));
        Host.Execute("click FBLogInButton");
        OpenRoom(0);
        Host.Execute("click BackButton");
        Engine.Run(1);
        Assert.False(Play.Shown("RoomDetails"));
        Assert.True(Play.Shown("RoomItem_0"));

        Play.Get<ShowPopUpBetSizeSignal>().Dispatch();
        // The silver size costs 500 coins and 2 golden balls.
        Assert.Equal("500 / 2", Play.Label("GameRoot/BetSizePopUp/BetSizeSilver"));
        Host.Execute("click BetSizeSilver");
        Engine.Run(1);
        Host.Execute("click CreateRoomBasketball");
        Engine.Run(1);
        Host.Execute("click RoomMatch2002");
        Host.Execute("click CreateRoomAway");
        // Creating a basketball room on match 2002 on the away side takes 500 from the balance.
        Host.Execute("click SendCreateRoomButton");
        Engine.Run(2);

        Assert.Equal("9,500", Play.Label(Credits));
        var room = Play.Get<RoomDetailesModel>().SelectedRoomModel;
        Assert.Equal(2002, room.RoomMatchId);
        Assert.Equal(SelectedOddSideEnum.Away, room.JoinedSide());
        // The room id held by the model exists on the test server.
        Assert.True(server.Rooms.ContainsKey(room.RoomId));
        Assert.True(Play.Shown("RoomDetails"));
        Assert.False(Play.Shown("CreateRoom"));

        Play.Get<ShowPopUpBetSizeSignal>().Dispatch();
        Host.Execute("click BetSizeSilver");
        Engine.Run(1);
        Host.Execute("click RoomMatch1003");
        Host.Execute("click CreateRoomPrivate");
        Engine.Run(1);
        // Sending a private room first opens the friend invite list without charging, so the
        // balance stays 9,500.
        Host.Execute("click SendCreateRoomButton");
        Engine.Run(1);
        Assert.Equal("9,500", Play.Label(Credits));
        FriendsTests.TapFriend("GameRoot/RoomInviteFriends", "Ana");
        Host.Execute("click InviteToRoomButton");
        // Sending again after inviting creates the private room.
        Host.Execute("click SendCreateRoomButton");
        Engine.Run(2);
        room = Play.Get<RoomDetailesModel>().SelectedRoomModel;
        Assert.Equal(RoomTypeEnum.Private, room.RoomType);
        Assert.Equal("id-Ana", (string)server.Rooms[room.RoomId]["Authorized"][0]["FacebookId"]);
        // Single means this was the only app request sent in the test.
        Assert.Equal(new[] { "id-Ana" }, FB.AppRequests.Single().Value);
    }
}
