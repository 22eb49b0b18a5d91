/*
 * Covers the betting carousel: placing bets and cashing them out with the green button, the
 * favourite star, and direct calls on ServerAzure. FillSlots opens the real-world carousel, taps
 * each named match so it fills the next slot of the first screen, then closes the pop-up. Tests
 * then click GreenButton and give the engine two seconds for the server round trip. Results are
 * read from PlayerInfoModel, CarouselModel, the coin label and the test server's players and
 * comments.
 */
using System.Linq;
using Assets.Scripts.IOC.Signal;
using LitJson;
using StandIn;
using Xunit;

public class MultipleBetTests
{
    /// <summary>
    /// Top bar coin balance, shown with thousands separators as in "9,980".
    /// </summary>
    private const string Credits = "GameRoot/TopMenu/MainInfo/BankrollGoldCoin/Label";

    /// <summary>Opens the carousel and puts those matches of the list into the first screen.</summary>
    private static void FillSlots(params int[] matchIds)
    {
        Host.Execute("click RealWorldBetting");
        Engine.Run(1);
        foreach (var id in matchIds)
        {
            // Each match tap gets a second of engine time before the next tap.
            Host.Execute("click Match" + id);
            Engine.Run(1);
        }
        Host.Execute("click PopUpClose");
    }

    [Fact]
    public void B7_GreenButtonBetsTheFilledSlots()
    {
        var server = Play.Start();
        int megaWin = 0;
        Play.Get<ShowMegaWinSignal>().AddListener(amount => megaWin = amount);
        FillSlots(1002, 1004);

        Host.Execute("click GreenButton");
        Engine.Run(2);

        var bets = Play.Get<PlayerInfoModel>().Bets;
        // Two bets at the stake of 10 that B14 reads take 20 from 10,000, leaving 9,980.
        Assert.Equal("9,980", Play.Label(Credits));
        Assert.Equal(2, bets.Count);
        // Slots are numbered from 1 in filling order, so the two bets sit at 1 and 2.
        Assert.Equal(new[] { 1, 2 }, bets.Select(b => b.Location.ScreenIndex));
        Assert.Equal(SelectedOddSideEnum.Home, bets[0].OddSide);
        // The container of the second slot holds the second bet's receipt as its BetID, which
        // links the view to the bet.
        Assert.Equal(bets[1].Reciept, Play.Get<CarouselModel>().Screens[0].Containers[1].MatchView.BetID);
        // Once the screen holds bets, the green button offers to cash them all out.
        Assert.Equal("Cash out all", Play.Label("GameRoot/Carousel/Content/Screens/Screen1/GreenButton"));
        Assert.Equal(0, megaWin);

        FillSlots(1003, 1005);
        Host.Execute("click GreenButton");
        Engine.Run(2);
        Assert.Equal(4, Play.Get<PlayerInfoModel>().Bets.Count);
        // With four bets on the screen ShowMegaWinSignal fires with 20; after two it had not
        // fired, so megaWin stayed 0.
        Assert.Equal(20, megaWin);
        // After the second fill the first bet is still in exactly one container.
        Assert.Equal(1, Play.Get<CarouselModel>().Screens[0].Containers.Count(c => c.MatchView.BetID == bets[0].Reciept));
    }

    [Fact]
    public void B9_GreenButtonCashesOutTheScreensBets()
    {
        var server = Play.Start();
        FillSlots(1002, 1004);
        Host.Execute("click GreenButton");
        Engine.Run(2);
        // New odds for match 1002 change its cash-out value before the second green button click.
        server.UpdateOdds(1002, 1.6, 3.5, 4.2);
        Engine.Run(1);

        Host.Execute("click GreenButton");
        Engine.Run(2);

        // Cashing out both bets returns 22 to the 9,980 balance, giving 10,002.
        Assert.Equal("10,002", Play.Label(Credits));
        Assert.Empty(Play.Get<PlayerInfoModel>().Bets);
        Assert.All(Play.Get<CarouselModel>().Screens[0].Containers, c => Assert.Null(c.MatchView));
    }

    [Fact]
    public void B11_FavouriteStarAddsAndRemovesTheTeam()
    {
        var server = Play.Start();
        FillSlots(1002);
        // The carousel scene is shown again so the favourites strip can be read.
        Play.Get<ShowCarouselSceneSignal>().Dispatch(MatchTypeEnum.RealWorld);
        Engine.Run(1);
        // Sprite names in child order give the sports of the favourites strip.
        Assert.Equal(new[] { "Soccer", "Basketball", "Tennis" }, Engine.SceneObjects().Single(go => go.name == "Favorites").GetComponentsInChildren<UISprite>().Select(s => s.name));
        Play.BetHome(1002);
        TeamModel changed = null;
        Play.Get<FavoriteMatchesUpdateAfterSignal>().AddListener((team, action) => changed = team);

        // The first click adds the bet match's home team; it is then checked locally, on the test
        // server's player record and in the signal.
        Host.Execute("click FavoriteStar");
        Engine.Run(1);
        Assert.Equal("Kingsford", Play.Get<PlayerInfoModel>().FavoriteTeams.Single().TeamName);
        Assert.Equal("Kingsford", (string)server.Players.Values.Single()["FavoriteTeams"][0]["TeamName"]);
        Assert.Equal("Kingsford", changed.TeamName);

        // A second click on the star removes the team again.
        Host.Execute("click FavoriteStar");
        Engine.Run(1);
        Assert.Empty(Play.Get<PlayerInfoModel>().FavoriteTeams);
        Assert.Equal(0, server.Players.Values.Single()["FavoriteTeams"].Count);

        // Match 1005 has no bet here, and its star leaves the favourites empty.
        Host.Execute("click Match1005");
        Engine.Run(1);
        Host.Execute("click FavoriteStar");
        Engine.Run(1);
        Assert.Empty(Play.Get<PlayerInfoModel>().FavoriteTeams);
    }

    [Fact]
    public void B14_PublicCallsAnswerThroughTheServer()
    {
        var server = Play.Start();
        FillSlots(1002);
        Host.Execute("click GreenButton");
        Engine.Run(2);
        var receipt = Play.Get<PlayerInfoModel>().Bets.Single().Reciept;
        var azure = Play.Get<ServerAzure>();
        InBoxBetOutModel details = null;
        Play.Get<ShowInBoxBetOutViewSignal>().AddListener(model => details = model);
        object leagues = null, teams = null;

        azure.GetBetInfo(receipt);
        // ReturnValue holds the untyped answer, later turned into a typed list through a
        // JsonMapper round trip.
        azure.GetInitSettingsLeagues((hub, message, result) => leagues = result.ReturnValue);
        azure.GetInitSettingsTeams((hub, message, result) => teams = result.ReturnValue, new GetTeamSearchResultRequest { SearchText = "King" });
        azure.CreateComment(5, "Great game");
        Engine.Run(1);
        // Team search callbacks stop once the single search has answered.
        azure.StopCallbackRecievingForGetInitSettingsTeams();

        Assert.Equal(10, details.OriginalStake);
        Assert.Equal("Kingsford", details.HomeTeam.TeamName);
        // Four default leagues come back.
        Assert.Equal(4, JsonMapper.ToObject<System.Collections.Generic.List<DefaultLeague>>(JsonMapper.ToJson(leagues)).Count);
        Assert.Equal("Kingsford", JsonMapper.ToObject<System.Collections.Generic.List<TeamSearchResult>>(JsonMapper.ToJson(teams)).Single().TeamResult.TeamName);
        Assert.Equal("Great game", (string)server.Comments.Single()["Comment"]);

        azure.GetBetInfo("R999");
        Engine.Run(1);
        // An unknown receipt must not leave the UILocker up.
        Assert.False(Play.Shown("UILocker"));
        var app = Play.Get<ApplicationModel>();
        Assert.NotEqual(app.GetCountryIdFromName("England"), app.GetCountryIdFromName("Spain"));
        // International maps to the fixed sprite constant instead of a country id.
        Assert.Equal(ApplicationModel.INTERNATIONAL_SPRITE, app.GetCountryIdFromName("International"));
    }
}
