using System.Linq;
using Assets.Scripts.IOC.Signal;
using StandIn;
using Xunit;

public class StartTests
{
    [Fact]
    public void S1_StartShowsTheServersPlayerAndKeepsItsId()
    {
        // Play.Start returns the fake server; after the first start its Players dictionary holds
        // exactly one entry.
        var server = Play.Start();

        var player = server.Players.Values.Single();
        Assert.Equal("10,000", Play.Label("GameRoot/TopMenu/MainInfo/BankrollGoldCoin/Label"));
        Assert.Equal("10", Play.Label("GameRoot/TopMenu/MainInfo/GoldenBallText"));
        Assert.Equal("1", Play.Label("GameRoot/TopMenu/UserContainer/Level"));
        Assert.False(Play.Shown("SplashScreen"));
        Assert.True(Play.Get<ApplicationModel>().IsSplashScreenLoaded);
        // The id the server assigned must be the one stored by PlayerIdModel, because Restart
        // relies on it.
        Assert.Equal((string)player["PlayerId"], PlayerIdModel.GetPlayerId());
        Assert.Equal(3, Play.Get<GameInfoModel>().CreditPacks.Count);
        Assert.Equal(0.99m, Play.Get<GameInfoModel>().CreditPacks[0].RMCost);

        // The next start sends the stored id and gets the same player back.
        Play.Restart();
        // The last recorded GetPlayerInfo call must carry the stored id as a JSON field, and
        // Assert.Single proves no second player was created.
        Assert.Contains("\"PlayerId\":\"" + (string)player["PlayerId"] + "\"", server.Calls.Last(c => c.Key == "GetPlayerInfo").Value);
        Assert.Single(server.Players);
        Assert.Equal("10,000", Play.Label("GameRoot/TopMenu/MainInfo/BankrollGoldCoin/Label"));

        // A bankroll beyond the int range, then updates under a locale that groups with dots.
        player["BankRoll"] = 3000000000L;
        Play.Restart();
        Assert.Equal("3,000,000,000", Play.Label("GameRoot/TopMenu/MainInfo/BankrollGoldCoin/Label"));
        try
        {
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            Play.Get<ServerAzure>().CollectBonus(BonusTypeEnum.Quick);
            Engine.Run(2);
            Play.Get<ServerAzure>().CollectBonus(BonusTypeEnum.Daily);
            Engine.Run(2);
            // Quick and Daily bonuses together add 550, and de-DE groups with dots.
            Assert.Equal("3.000.000.550", Play.Label("GameRoot/TopMenu/MainInfo/BankrollGoldCoin/Label"));
        }
        finally
        {
            // Reset in finally so a failed assertion cannot leave de-DE set for later tests.
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        }
    }

    [Fact]
    public void S2_LockerShowsLoaderAndMessages()
    {
        Play.Start();

        Play.Get<ShowUILoaderSignal>().Dispatch("");
        Assert.True(Play.Shown("Loader"));
        Play.Get<HideUILoaderSignal>().Dispatch();
        // Hiding the loader also hides the whole UILocker.
        Assert.False(Play.Shown("UILocker"));

        Play.Get<ShowUIMessageSignal>().Dispatch("Hello", UILockerState.Informative);
        Assert.Equal("Hello", Play.Label("GameRoot/UILocker/Message/Text"));
        // The button shows the localisation key itself, not translated text.
        Assert.Equal("PopUp_General_Close_Button", Play.Label("GameRoot/UILocker/Message/LockerButton"));
        Host.Execute("click LockerButton");
        Assert.False(Play.Shown("UILocker"));

        string chosen = null;
        Play.Get<ShowUIMessageWithTwoButtonsSignal>().Dispatch(UILockerState.Informative, new UIMessageInfo
        {
            Message = "Sure?", YesButtonMessage = "Yes", NoButtonMessage = "No",
            YesButtonAction = () => chosen = "yes", NoButtonAction = () => chosen = "no",
        });
        // With two buttons the single LockerButton stays hidden, and clicking No runs only
        // NoButtonAction.
        Assert.False(Play.Shown("LockerButton"));
        Host.Execute("click LockerNoButton");
        Assert.Equal("no", chosen);
        Assert.False(Play.Shown("UILocker"));
    }
}
