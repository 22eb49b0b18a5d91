/*
 * Checks the match carousel: opening it from the main menu, the filter menu's narrowing of the
 * match list, server pushes of odds and scores, the item clocks, the tooltips and the green
 * button. OpenCarousel taps the menu entry, checks that the loader is up before any reply, then
 * runs the engine so the list arrives. ShownMatches reads home team names off the screen dump in
 * display order. Tests read state both from the screen text and from the models Play.Get returns,
 * and Play.Restart checks what survives a reload against the same server.
 */
using System.Linq;
using Assets.Scripts.IOC.Signal;
using StandIn;
using Xunit;

public class CarouselTests
{
    private const string Matches = "GameRoot/Carousel/Content/FilterMenu/Matches/";

    private static void OpenCarousel()
    {
        Host.Execute("click RealWorldBetting");
        // Checked before Engine.Run, so the loader must show while the server's reply is still
        // pending.
        Assert.True(Play.Shown("Loader"));
        Engine.Run(1);
    }

    private static string[] ShownMatches()
    {
        // Only HomeTeam labels under the match list are kept, one per shown match, in screen
        // order.
        return Host.Screen().Where(l => l.StartsWith(Matches) && l.Contains("/HomeTeam: ")).Select(l => l.Split(':')[1].Trim()).ToArray();
    }

    [Fact]
    public void B1_OpenCarouselShowsMatchesAndPlacedBets()
    {
        Play.Start();
        OpenCarousel();
        Host.Execute("click Match1005");
        Engine.Run(1);
        Play.BetHome(1002);
        // Restart reloads the game, so the bet on 1002 must come back from the server.
        Play.Restart();

        OpenCarousel();

        Assert.False(Play.Shown("UILocker"));
        Assert.True(Play.Get<CarouselModel>().IsActive);
        // The default list: five matches, in this order.
        Assert.Equal(new[] { "Northbridge", "Kingsford", "Ashford", "Costa Blanca", "Valle Verde" }, ShownMatches());
        var container = Play.Get<CarouselModel>().Screens[0].Containers[1];
        // The restored bet sits in the second slot of the first screen, with receipt R1.
        Assert.Equal("R1", container.MatchView.BetID);
        Assert.Equal("Kingsford", Play.Label("GameRoot/Carousel/Content/Screens/Screen1/Container2/Match1002/HomeTeam"));
        Assert.Equal(Play.Get<CarouselModel>().Screens[0].gameObject, Play.Get<CarouselModel>().ActiveDragDropContainer);

        // Opened twice before the reply: the first wait ends too, so no timeout message follows.
        Play.Get<ShowCarouselSceneSignal>().Dispatch(MatchTypeEnum.RealWorld);
        Play.Get<ShowCarouselSceneSignal>().Dispatch(MatchTypeEnum.RealWorld);
        // Running 31 units carries both waits past their end, where a timeout would have shown the
        // locker.
        Engine.Run(31);
        Assert.False(Play.Shown("UILocker"));
    }

    [Fact]
    public void B2_FiltersNarrowTheMatchList()
    {
        Play.Start();
        OpenCarousel();

        Host.Execute("click Basketball");
        Engine.Run(1);
        // Basketball narrows the list to two matches and offers USA as its country.
        Assert.Equal(new[] { "Harbor Hawks", "Lake Pioneers" }, ShownMatches());
        Assert.Equal("USA", Play.Label("GameRoot/Carousel/Content/FilterMenu/Countries/USA"));

        Host.Execute("click Soccer");
        Engine.Run(1);
        Host.Execute("click Spain");
        Engine.Run(1);
        Assert.Equal(new[] { "Costa Blanca", "Valle Verde" }, ShownMatches());
        // The Premier Division label is gone once Spain is chosen, and Play.Label gives null for
        // it.
        Assert.Null(Play.Label("GameRoot/Carousel/Content/FilterMenu/Leagues/Premier Division"));
        Host.Execute("click Primera Liga");
        Engine.Run(1);
        Assert.Equal(11, Play.Get<FilterModel>().ActiveLeague.LeagueId);
        // Filters stack: England, then live status, leave only Northbridge.
        Host.Execute("click England");
        Engine.Run(1);
        Host.Execute("click StatusLive");
        Engine.Run(1);
        Assert.Equal(new[] { "Northbridge" }, ShownMatches());
        Assert.False(Play.Shown("NoMatches"));

        // A sport with no matches empties the list and shows the NoMatches notice.
        Host.Execute("click Tennis");
        Engine.Run(1);
        Assert.Empty(ShownMatches());
        Assert.True(Play.Shown("NoMatches"));
    }

    [Fact]
    public void B3_PushesChangeScoresAndOdds()
    {
        var server = Play.Start();
        OpenCarousel();
        MatchModel updated = null;
        Play.Get<UpdateMatchSignal>().AddListener(m => updated = m);

        // Odds and score arrive as two pushes, and both are applied within one Run.
        server.UpdateOdds(1002, 1.5, 3.0, 6.25);
        server.UpdateMatch(1002, 1, 0);
        Engine.Run(1);

        // Home, draw and away odds, each with two decimals.
        Assert.Equal("1.50 | 3.00 | 6.25", Play.Label(Matches + "Match1002/Odds"));
        Assert.Equal("1 : 0", Play.Label(Matches + "Match1002/Score"));
        // The filter model's match list holds the new away odd too.
        Assert.Equal(6.25, Play.Get<FilterModel>().CurrentMatches.Single(m => m.MatchId == 1002).LiveOdds[0].AwayOdd);
        // The UpdateMatchSignal listener receives the updated match, now live after the score
        // push.
        Assert.Equal("Kingsford", updated.HomeTeam.TeamName);
        Assert.True(updated.IsLive);
    }

    [Fact]
    public void B4_MatchItemsRunTheirClocks()
    {
        Play.Start();
        OpenCarousel();

        // Match1001 shows a clock near 30 minutes and Match1002 one near 24 hours; only the
        // prefixes are checked.
        Assert.StartsWith("30:0", Play.Label(Matches + "Match1001/Timer"));
        Assert.StartsWith("23:59:5", Play.Label(Matches + "Match1002/Timer"));
        var before = Play.Label(Matches + "Match1001/Timer");
        Engine.Run(3);
        // Three units later the clock of 1001 must show a different text.
        Assert.NotEqual(before, Play.Label(Matches + "Match1001/Timer"));
    }

    [Fact]
    public void B12_EachTooltipShowsOnce()
    {
        Play.Start();
        var stream = Engine.SceneObjects().Single(go => go.name == "StreamToolTip");

        // The first STREAM tooltip shows and stores its key in PlayerPrefsJSON; with the key
        // stored, the second dispatch below keeps it hidden.
        Play.Get<ShowToolTipSignal>().Dispatch(ToolTipTYPE.STREAM);
        Assert.True(stream.activeSelf);
        Assert.True(PlayerPrefsJSON.HasKey("pp_streamButtonToolTip"));
        // Running the background's onClick delegates is the tap that hides the tooltip.
        EventDelegate.Execute(stream.transform.FindChild("Background").GetComponent<UIEventTrigger>().onClick);
        Assert.False(stream.activeSelf);

        Play.Get<ShowToolTipSignal>().Dispatch(ToolTipTYPE.STREAM);
        Assert.False(stream.activeSelf);

        OpenCarousel();
        Host.Execute("click Match1002");
        // PROGRESS is dispatched while the match popup is open.
        Play.Get<ShowToolTipSignal>().Dispatch(ToolTipTYPE.PROGRESS);
        var progress = Engine.SceneObjects().Single(go => go.name == "ProgressToolTip");
        Assert.True(progress.activeSelf);
        var loading = progress.transform.parent.FindChild("LoadingSprite").GetComponent<UISprite>();
        // The loading sprite's name is kept to check that it is restored.
        string sprite = loading.spriteName;
        // Closed while the green fill runs: the loading ring is put back.
        Engine.Run(2.5f);
        EventDelegate.Execute(progress.transform.FindChild("Background").GetComponent<UIEventTrigger>().onClick);
        Assert.False(progress.activeSelf);
        Assert.Equal(sprite, loading.spriteName);
    }

    [Fact]
    public void B13_GreenButtonAndLuckyAnimation()
    {
        Play.Start();
        OpenCarousel();
        var model = Play.Get<CarouselModel>();
        var screen = model.Screens[0];
        var button = screen.transform.FindChild("GreenButton");

        // Right after the carousel opens, the green button stays disabled.
        Play.Get<UpdateGreenButtonStatusSignal>().Dispatch();
        Assert.False(button.GetComponent<UIButton>().isEnabled);
        Host.Execute("click Match1001");
        Engine.Run(1);
        Host.Execute("click PopUpClose");
        var item = screen.Containers[0].MatchView;
        // Once a match popup has been opened and closed, the text change and the status update
        // enable the button and label it Bet all.
        Play.Get<ChangeGreenButtonTextSignal>().Dispatch();
        Play.Get<UpdateGreenButtonStatusSignal>().Dispatch();
        Assert.True(button.GetComponent<UIButton>().isEnabled);
        Assert.Equal("Bet all", button.GetComponent<UILabel>().text);
        // Destroying the first slot's item leaves that container empty.
        Play.Get<DestroyMatchItemViewSignal>().Dispatch(item);
        Assert.Null(screen.Containers[0].MatchView);

        Play.Get<StartLuckyAnimationSignal>().Dispatch();
        // After 21 units the lucky animation's container must be one of the first screen's
        // containers.
        Engine.Run(21);
        Assert.Contains(model.AnimationView.Container, screen.Containers);
    }
}
