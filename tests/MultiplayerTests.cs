using System.Linq;
using Assets.Scripts.IOC.Signal;
using StandIn;
using Xunit;

public class MultiplayerTests
{
    private const string Details = "GameRoot/RoomDetails/";

    /// <summary>The lobby's multiplayer button (outside this slice): public rooms, all filters.</summary>
    private static void OpenMultiplayer()
    {
        Play.Get<MPFilterModel>().InitializeRequestToGetAllMultiplayerFilters(RoomTypeEnum.Public);
        Play.Get<ServerAzure>().GetRoomListAllFilters(MatchTypeEnum.RealWorld);
        Engine.Run(1);
    }

    private static string[] Rooms()
    {
        return Engine.SceneObjects().Where(go => go.activeInHierarchy && go.name.StartsWith("RoomItem_"))
            .Select(go => go.GetComponent<MPRoomItemView>().RoomId).ToArray();
    }

    [Fact]
    public void M1_M2_LobbyListsTheRoomsOfTheChosenFilters()
    {
        Play.Start();
        OpenMultiplayer();

        Assert.True(Play.Shown("Multiplayer"));
        Assert.Equal("All Sports", Play.Get<MPFilterModel>().ActiveSport);
        Assert.Equal(new[] { "room-1", "room-2", "room-3" }, Rooms());
        Assert.Equal("Premier Division", Play.Label("GameRoot/Multiplayer/RoomList/RoomListContainer/RoomItemLeagueHeader_0"));

        Host.Execute("click MPBasketball");
        Engine.Run(1);
        Assert.Equal(new[] { "room-3" }, Rooms());
        Host.Execute("click MPSoccer");
        Engine.Run(1);
        Host.Execute("click MPStatusAll");
        Engine.Run(1);
        Assert.Equal(new[] { "room-1", "room-4", "room-2" }, Rooms());
        Host.Execute("click MPStatusMore");
        Host.Execute("click MPSpain");
        Host.Execute("click MPPrimera Liga");
        Engine.Run(1);
        Assert.Equal(new[] { "room-2" }, Rooms());
        Host.Execute("click PrivateButton");
        Engine.Run(1);
        Assert.Empty(Rooms());
    }
}
