using System.Linq;
using Assets.Scripts.IOC.Signal;
using Facebook.Unity;
using StandIn;
using TapjoyUnity;
using UnityEngine.Purchasing;
using Xunit;
using Object = UnityEngine.Object;

public class CreditsTests
{
    private const string Credits = "GameRoot/TopMenu/MainInfo/BankrollGoldCoin/Label";

    [Fact]
    public void P1_CashierBuysOnlyWhatTheStorePaid()
    {
        Play.Start();
        Play.Get<ApplicationModel>().PopUpCashier.OpenPopupOnCoins();
        Assert.Equal("Handful of coins", Play.Label("GameRoot/PopUpCashier/Packs/Pack1/PackName"));

        // No payment is set, so the store declines: the loader shows, then closes with the balance
        // unchanged.
        Host.Execute("click Buy1");
        Assert.True(Play.Shown("Loader"));
        Engine.Run(1);
        Assert.False(Play.Shown("UILocker"));
        Assert.Equal("10,000", Play.Label(Credits));

        UnityPurchasing.PayNextPurchaseAt = "$0.99";
        Host.Execute("click Buy1");
        Engine.Run(2);
        // The paid pack adds 5,000.
        Assert.Equal("15,000", Play.Label(Credits));
        Assert.False(Play.Shown("UILocker"));
        Play.Get<ApplicationModel>().PopUpCashier.OpenPopupOnGoldeBalls();
        Assert.Equal("Few golden balls", Play.Label("GameRoot/PopUpCashier/Packs/Pack11/PackName"));

        // A receipt the store never issued must not be credited, so the balance stays at 15,000.
        Play.Get<ServerAzure>().SendPurchasedData(new PlacePurchaseRequest { CreditPackSerial = 1, PlayerId = PlayerIdModel.GetPlayerId(), Receipt = "receipt-9-made-up" });
        Engine.Run(2);
        Assert.Equal("15,000", Play.Label(Credits));
    }

    [Fact]
    public void P2_FreeCreditsQuickBonusAndAwards()
    {
        var server = Play.Start();
        Play.Get<OpenPopupSignal>(PopUps.FreeCredits).Dispatch();
        Assert.True(Play.Shown("PopUpFreeCredits"));
        Assert.StartsWith("75000", Play.Label("GameRoot/PopUpFreeCredits/FreeCreditsContainer/SaleItem/CoinsAmountLabel"));

        Host.Execute("click btnFreeCoins");
        Engine.Run(2);
        // Free coins give 50, and the message box names the amount.
        Assert.Equal("10,050", Play.Label(Credits));
        Assert.Equal("50 PopUp_MessageBox_Coins", Play.Label("GameRoot/MessageBox/MessageBoxText"));
        Host.Execute("click MessageBoxOk");
        // A second tap within the wait pays nothing and shows the time left, starting with 00:09:.
        Host.Execute("click btnFreeCoins");
        Engine.Run(1);
        Assert.Equal("10,050", Play.Label(Credits));
        Assert.StartsWith("00:09:", Play.Label("GameRoot/MessageBox/MessageBoxText"));

        Host.Execute("click Adcolony");
        // With no AdColony video ready, the locker shows the no-video message.
        Assert.Equal("PopUp_General_AdColony_No_Video", Play.Label("GameRoot/UILocker/Message/Text"));
        Host.Execute("click LockerButton");
        // A Tapjoy balance is credited and zeroed when the popup closes: 10,050 + 100 = 10,150,
        // then + 40 = 10,190.
        Tapjoy.Balance = 100;
        Host.Execute("click CloseButton");
        Engine.Run(2);
        Assert.Equal("10,150", Play.Label(Credits));
        Assert.Equal(0, Tapjoy.Balance);
        Tapjoy.Balance = 40;
        Play.Get<OpenPopupSignal>(PopUps.FreeCredits).Dispatch();
        Host.Execute("click CloseButton");
        Engine.Run(2);
        Assert.Equal("10,190", Play.Label(Credits));

        // The daily bonus adds 500; a second collect adds nothing and leaves no locker up.
        Play.Get<ServerAzure>().CollectBonus(BonusTypeEnum.Daily);
        Engine.Run(2);
        Assert.Equal("10,690", Play.Label(Credits));
        Play.Get<ServerAzure>().CollectBonus(BonusTypeEnum.Daily);
        Engine.Run(2);
        Assert.Equal("10,690", Play.Label(Credits));
        Assert.False(Play.Shown("UILocker"));

        // A quick bonus collected while a daily one waits: the daily loader still closes.
        Play.Get<ServerAzure>().CollectBonus(BonusTypeEnum.Daily);
        Play.Get<ServerAzure>().CollectBonus(BonusTypeEnum.Quick);
        Engine.Run(2);
        Assert.False(Play.Shown("UILocker"));
    }

    [Fact]
    public void P3_TapjoyPlacementsShowOnTheCarouselAndTheSecondBet()
    {
        Play.Start();
        TJPlacement.Ready.Add("AppLaunch");
        var shown = new System.Collections.Generic.List<string>();
        // AppLaunch is marked ready, and OnContentShow records each placement that shows.
        TJPlacement.OnContentShow += placement => shown.Add(placement.Name);
        const string betInZone = "YOUR_ADCOLONY_ZONE_ID_BET_IN";
        AdColony.VideoZones.Add(betInZone);

        Host.Execute("click RealWorldBetting");
        Engine.Run(1);
        Assert.Equal(new[] { "AppLaunch" }, shown);

        foreach (var match in new[] { 1002, 1003 })
        {
            Play.BetHome(match);
            // Bet_First_Click stays 1 after each bet.
            Assert.Equal(1, PlayerPrefsJSON.GetInt("Bet_First_Click"));
        }
        // No further placement shows during the bets, and the bet-in zone's video is no longer
        // available afterwards.
        Assert.Equal(new[] { "AppLaunch" }, shown);
        Assert.False(AdColony.IsVideoAvailable(betInZone));
    }

    [Fact]
    public void P4_PeriodicLeaderboardWinnerCollectsThePrize()
    {
        var server = Play.Start();
        Host.Execute("click FBLogInButton");
        Engine.Run(2);
        var times = new System.Collections.Generic.List<string>();
        // Records each timer text the leaderboard controller emits.
        Object.FindObjectOfType<seldania.main.app.PeriodicLeaderboardBonusController>().TimerEvent.AddListener(times.Add);

        // The board ends 40 units in; the quick bonus is collected at 35, before the end, and 65
        // more units run past it.
        server.EndLeaderBoardIn(40);
        Engine.Run(35);
        Play.Get<ServerAzure>().CollectBonus(BonusTypeEnum.Quick);
        Engine.Run(65);

        // The timer reached its end text, and the expected 12,050 includes the quick bonus and the
        // prize for first place.
        Assert.Contains(seldania.main.app.PeriodicLeaderboardBonusController.timerEnded, times);
        Assert.Equal("12,050", Play.Label(Credits));
        Assert.Equal(1, Play.Get<PlayerInfoModel>().Performance.PeriodicLeaderBoardPosition);
    }
}
