using System.Linq;
using Assets.Scripts.IOC.Signal;
using StandIn;
using Xunit;

public class BetTests
{
    /// <summary>
    /// Scene path prefixes, since labels are read by their full path under GameRoot.
    /// </summary>
    private const string Popup = "GameRoot/PopUpInfo/";
    private const string Credits = "GameRoot/TopMenu/MainInfo/BankrollGoldCoin/Label";

    /// <summary>Opens the carousel and taps Kingsford - Westhaven in the match list.</summary>
    private static void OpenMatch()
    {
        // Each Run gives the previous tap's reply time to arrive before the next step taps what it
        // builds.
        Host.Execute("click RealWorldBetting");
        Engine.Run(1);
        Host.Execute("click Match1002");
        Engine.Run(1);
    }

    /// <summary>Bets on the home side, the slider dragged to a tenth (100 of the 1000 allowed).</summary>
    private static BetModel BetHome()
    {
        OpenMatch();
        Host.Execute("click BetHome");
        // With the 1000 allowed, 0.1 on the slider gives the stake of 100 that the tests below
        // expect.
        UnityEngine.Object.FindObjectOfType<BetInContainerView>().GetComponentInChildren<UISlider>().value = 0.1f;
        Host.Execute("click BetInButton");
        Engine.Run(2);
        // Single fails the test unless exactly one bet is recorded, so any earlier bet must
        // already be closed.
        return Play.Get<PlayerInfoModel>().Bets.Single();
    }

    [Fact]
    public void B5_MatchTapOpensThePopupWithItsStats()
    {
        Play.Start();
        OpenMatch();

        var model = Play.Get<PopUpInfoModel>();
        Assert.Equal(1002, model.Match.MatchId);
        Assert.Equal(PopUpInfoBetState.BetIn, model.BetState);
        // Same, not Equal: the popup must hold the very match object of the first carousel item.
        Assert.Same(model.Match, Play.Get<CarouselModel>().Screens[0].Containers[0].MatchView.Match);
        Assert.Equal("Match winner", Play.Label(Popup + "Pages/0_BetIn/BetTypes/Match winner"));
        Assert.Equal("3.50", Play.Label(Popup + "Pages/0_BetIn/Command/BetDraw"));
        Assert.Equal(1002, Play.Get<ExtendedMatchModel>().MatchId);
        Assert.Equal("2 : 1 W", Play.Label(Popup + "Info/HeadToHead/Items/HeadToHeadItem_0/Score"));

        // Closing must both hide the popup and clear the bet types it listed.
        Host.Execute("click PopUpClose");
        Assert.False(Play.Shown("PopUpInfo"));
        Assert.False(model.PopUpIsOpen);
        Assert.Empty(model.View.BetIn.BetTypes);

        Host.Execute("click Match1003");
        Engine.Run(1);
        // Host.Screen lines read "path: text"; both head-to-head rows must name the teams of 1003,
        // so no row of 1002 may be left over.
        Assert.Equal(new[] { "Ashford - Redmere", "Ashford - Redmere" }, Host.Screen().Where(l => l.StartsWith(Popup + "Info/HeadToHead/") && l.Contains("/Teams: ")).Select(l => l.Split(": ")[1]));
    }

    [Fact]
    public void B6_SingleBetTakesTheStakeAndTurnsThePopupToCashOut()
    {
        var server = Play.Start();
        var bet = BetHome();

        // The 10,000 start less the 100 stake, shown with a thousands separator, and the server's
        // stored bankroll must match it.
        Assert.Equal("9,900", Play.Label(Credits));
        Assert.Equal(9900, (int)server.Players.Values.Single()["BankRoll"]);
        Assert.Equal(100, bet.BetAmount);
        Assert.Equal(SelectedOddSideEnum.Home, bet.OddSide);
        Assert.Equal(1.85, bet.TransactionOdd);
        Assert.Equal("1002", bet.MatchId);
        // The location counts from 1, while Screens[0].Containers[0] counts from 0; both name the
        // same slot.
        Assert.Equal(1, bet.Location.ScreenNumber);
        Assert.Equal(1, bet.Location.ScreenIndex);
        Assert.Equal(bet.Reciept, Play.Get<CarouselModel>().Screens[0].Containers[0].MatchView.BetID);
        Assert.Equal(PopUpInfoBetState.BetOut, Play.Get<PopUpInfoModel>().BetState);
        Assert.True(Play.Shown("CashOutButton"));
        // To win is the stake times the odd: 100 × 1.85 = 185.
        Assert.Equal("185", Play.Label(Popup + "Pages/1_BetOut/ToWin"));
        Assert.Equal("1", Play.Label(Popup + "Pages/1_BetOut/Shirt/Betters"));
        // Betters per side on the bet-in page; the single home bet gives 1 in the first place.
        Assert.Equal("1 | 0 | 0", Play.Label(Popup + "Pages/0_BetIn/Betters"));

        // Cashing out closes the bet, so the next BetHome finds a single open bet again.
        Host.Execute("click CashOutButton");
        Engine.Run(2);
        Assert.Equal(100, BetHome().BetAmount);

        // A stats update lowers the open bet's ceiling to a bankroll below the level's limit.
        Host.Execute("click PopUpClose");
        Host.Execute("click Match1003");
        Engine.Run(1);
        Host.Execute("click BetHome");
        server.Players.Values.Single()["BankRoll"] = 300;
        server.SettleBet("R2", false);
        Engine.Run(1);
        // MaxBet takes the server's new bankroll of 300, and the home side picked by the tap above
        // is reset.
        Assert.Equal(300, Play.Get<BetInModel>().MaxBet);
        Assert.Equal(SelectedOddSideEnum.Undefined, Play.Get<BetInModel>().BetModel.OddSide);
    }

    [Fact]
    public void B8_CashOutPaysTheCurrentValue()
    {
        var server = Play.Start();
        BetHome();
        server.UpdateOdds(1002, 1.5, 3.5, 4.2);
        Engine.Run(1);
        // The expected 123 equals 100 × 1.85 / 1.5 = 123.3, rounded down.
        Assert.Equal("123", Play.Label(Popup + "Pages/1_BetOut/BetOutValue"));

        Host.Execute("click CashOutButton");
        Engine.Run(2);

        // 9,900 plus the 123 paid out.
        Assert.Equal("10,023", Play.Label(Credits));
        Assert.Empty(Play.Get<PlayerInfoModel>().Bets);
        Assert.Null(Play.Get<CarouselModel>().Screens[0].Containers[0].MatchView);

        // The match's live odds no longer hold the bet's odd: the page shows the placed odd.
        BetHome();
        server.Matches[1002]["LiveOdds"][0]["OddType"] = 2;
        Play.Restart();
        Host.Execute("click RealWorldBetting");
        Engine.Run(1);
        Play.Get<CarouselModel>().Screens[0].Containers[0].MatchView.gameObject.SendMessage("OnClick");
        Engine.Run(1);
        Assert.Equal(PopUpInfoBetState.BetOut, Play.Get<PopUpInfoModel>().BetState);
        // The second bet was placed after the update, at home odd 1.5, so its value is 100 × 1.5 /
        // 1.5 = 100.
        Assert.Equal("1.50", Play.Label(Popup + "Pages/1_BetOut/CurrentOdd"));
        Assert.Equal("100", Play.Label(Popup + "Pages/1_BetOut/BetOutValue"));
    }

    [Fact]
    public void B10_ServerSettlesABet()
    {
        var server = Play.Start();
        var bet = BetHome();
        bool notified = false;
        Play.Get<CreateBetoutNotificationSignal>().AddListener(() => notified = true);

        // Settled as a win; the expected 10,085 is 9,900 plus the 185 to win.
        server.SettleBet(bet.Reciept, true);
        Engine.Run(2);

        Assert.Equal("10,085", Play.Label(Credits));
        Assert.Empty(Play.Get<PlayerInfoModel>().Bets);
        Assert.Null(Play.Get<CarouselModel>().Screens[0].Containers[0].MatchView);
        // The notification signal fires, the bet popup closes and the notification shows a win for
        // the home team of 1002.
        Assert.True(notified);
        Assert.False(Play.Shown("PopUpInfo"));
        Assert.True(Play.Get<PopUpNotificationModel>().IsWin);
        Assert.Equal("Kingsford", Play.Get<PopUpNotificationModel>().HomeTeam);
    }
}
