/*
 * Runs the free-credits popup: it turns the view's button signals into AdColony rewarded videos,
 * Tapjoy offers, a pack purchase and the timed quick bonus, and reports the results to the server
 * and analytics. The Tapjoy balance is queried when the popup opens, closes or an offer is
 * dismissed. Any nonzero balance is sent to the server and then spent, and a flag blocks repeats
 * until Tapjoy answers the spend. The bonus timer starts only after both player info and game info
 * have arrived. After a bonus is collected, the next player-info refresh shows how many coins it
 * added. Listeners added in OnRegister are removed again in OnRemove.
 */
using Assets.Scripts.IOC.Signal;
using UnityEngine;
using strange.extensions.mediation.impl;

public class PopUpFreeCreditsMediator : Mediator
{
    [Inject] public PopUpFreeCreditsView View { get; set; }
    [Inject] public ApplicationModel AppModel { get; set; }
    [Inject] public GameInfoModel gameInfoModel { get; set; }
    [Inject] public ServerAzure ServerAzure { get; set; }
    [Inject] public PurchaseItemSignal PurchaseItemSignal { get; set; }
    [Inject] public ShowUIMessageSignal ShowUIMessageSignal { get; set; }
    /// <summary>
    /// Keyed injection: OpenPopUp listens only to the OpenPopupSignal bound under
    /// PopUps.FreeCredits.
    /// </summary>
    [Inject(PopUps.FreeCredits)] public OpenPopupSignal OpenPopupSignal { get; set; }
    [Inject] public PlayerInfoModel PlayerInfoModel { get; set; }
    [Inject] public GetPlayerInfoDoneSignal GetPlayerInfoDoneSignal { get; set; }
    [Inject] public GameInfoDownloadedSignal GameInfoDownloadedSignal { get; set; }
    [Inject] public ShowMessageBoxSignal ShowMessageBoxSignal { get; set; }
    [Inject] public ShowTimerForUnlock ShowTimerForUnlock { get; set; }
    [Inject] public SendGALogEventSignal SendGALogEventSignal { get; set; }

    /// <summary>
    /// Set once a nonzero Tapjoy balance has been reported and spent. While it is true, further
    /// balance responses are ignored, so the same balance is not sent to the server twice before
    /// the spend is confirmed.
    /// </summary>
    private bool _needToWaitSpendCurrency;

    /// <summary>
    /// Set by GetFreeCoins and cleared in GetPlayerInfoDone, which uses it with _countCoins to
    /// report how many coins the bonus added.
    /// </summary>
    private bool _wasCollectedBonus;
    private long _countCoins;
    /// <summary>
    /// StartTimerFor50Coins does nothing until both flags are true. Each flag is set once and never
    /// cleared.
    /// </summary>
    private bool _getPlayerInfoDone;
    private bool _gameInfoDownloaded;

    /// <summary>
    /// Null until Tapjoy reports a successful connect.
    /// </summary>
    private TapjoyUnity.TJPlacement _placement;
    /// <summary>
    /// Pack identifiers chosen in OpenedPopUp and passed unchanged to PurchaseItemSignal by
    /// BuyOnClick.
    /// </summary>
    private int _packSerial;
    private string _googleId;
    private string _appleId;

    /// <summary>
    /// Init must run first, because the listeners and ClosePopup use the widgets it finds.
    /// ClosePopup comes after the PopUpClosed listener is added, so the first hide also queries the
    /// Tapjoy balance.
    /// </summary>
    public override void OnRegister()
    {
        View.Init();
        
        InitAdColony();
        InitTapJoy();


        View.PopUpOpened.AddListener(OpenedPopUp);
        View.PopUpClosed.AddListener(ClosedPopUp);

        View.AdcolonyOnClick.AddListener(AdcolonyOnClick);
        View.TapJoyOnClick.AddListener(TapJoyOnClick);
        View.BuyOnClick.AddListener(BuyOnClick);
        View.GetFreeCoins.AddListener(GetFreeCoins);
        View.ShowTimerForBonus.AddListener(ShowTimerForBonus);

        View.ClosePopup();

        OpenPopupSignal.AddListener(OpenPopUp);

        GetPlayerInfoDoneSignal.AddListener(GetPlayerInfoDone);
        GameInfoDownloadedSignal.AddListener(GameInfoDownloaded);
    }

    /// <summary>
    /// The Tapjoy events are static, so without these removals they would keep calling into this
    /// mediator after it is gone.
    /// </summary>
    public override void OnRemove()
    {
        View.PopUpOpened.RemoveListener(OpenedPopUp);
        View.PopUpClosed.RemoveListener(ClosedPopUp);

        View.AdcolonyOnClick.RemoveListener(AdcolonyOnClick);
        View.TapJoyOnClick.RemoveListener(TapJoyOnClick);
        View.BuyOnClick.RemoveListener(BuyOnClick);
        View.GetFreeCoins.RemoveListener(GetFreeCoins);
        View.ShowTimerForBonus.RemoveListener(ShowTimerForBonus);

        OpenPopupSignal.RemoveListener(OpenPopUp);

        GetPlayerInfoDoneSignal.RemoveListener(GetPlayerInfoDone);
        GameInfoDownloadedSignal.RemoveListener(GameInfoDownloaded);

        TapjoyUnity.Tapjoy.OnConnectSuccess -= Tapjoy_OnConnected;
        TapjoyUnity.Tapjoy.OnConnectFailure -= Tapjoy_OnConnectFailure;
        TapjoyUnity.TJPlacement.OnContentShow -= OnContentShow;
        TapjoyUnity.TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
        TapjoyUnity.Tapjoy.OnSpendCurrencyResponse -= OnSpendCurrencyResponse;
        TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponse -= OnGetCurrencyBalanceResponse;
    }

    /// <summary>
    /// Starts the timer only while the popup is active; otherwise OpenPopUp starts it on the next
    /// open.
    /// </summary>
    private void GameInfoDownloaded()
    {
        _gameInfoDownloaded = true;
        if (gameObject.activeSelf)
        {
            StartTimerFor50Coins();
        }
    }

    /// <summary>
    /// Runs inside every ShowPopup call through the PopUpOpened signal.
    /// </summary>
    private void OpenedPopUp()
    {
        TapjoyUnity.Tapjoy.GetCurrencyBalance();

        if (gameInfoModel.SaleItem != null)
        {
            View.SetupSaleItem(
                gameInfoModel.SaleItem.PackType,
                gameInfoModel.SaleItem.CreditAmount,
                gameInfoModel.OriginalRMCost,
                gameInfoModel.SaleItem.RMCost);


            _packSerial = gameInfoModel.SaleItem.PackSerial;
            _googleId = gameInfoModel.SaleItem.GoogleId;
            _appleId = gameInfoModel.SaleItem.AppleId;
        }
        else
        {
            // With no sale item, the third credit pack is shown with a "was" price of twice its
            // cost. For example, an RMCost of 4.99 shows "was $9.98" and "buy $4.99".
            var item = gameInfoModel.CreditPacks[2];
            View.SetupSaleItem(
                item.PackType,
                item.CreditAmount,
                item.RMCost * 2,
                item.RMCost);

            _packSerial = item.PackSerial;
            _googleId = item.GoogleId;
            _appleId = item.AppleId;
        }

        // A null NextQuickBonus means the bonus can be taken now. Otherwise a timer is started,
        // which still waits for both data flags.
        if (PlayerInfoModel.NextQuickBonus == null)
        {
            View.Set50CoinsReadyForUsing();
        }
        else
        {
            StartTimerFor50Coins();
        }

        AppModel.GoogleAnalytics.LogScreen("Free Coins Screen");
        SendGALogEventSignal.Dispatch("Daily Performance", "Free_Coins_Main_Screen", AnalyticConstants.EVENT_ID);
    }

    private void InitAdColony()
    {
        AdColony.Configure(AppModel.VersionId, AppModel.AdColonyAppId,
            AppModel.AdColonyV4VCZoneId,
            "YOUR_ADCOLONY_ZONE_ID_1",
            "YOUR_ADCOLONY_ZONE_ID_2",
            "YOUR_ADCOLONY_ZONE_ID_3");

        // Credits the player through OnV4VCResult after a rewarded video.
        AdColony.OnV4VCResult += OnV4VCResult;
    }


    /// <summary>
    /// Content is requested only after a connect succeeds, in Tapjoy_OnConnected.
    /// </summary>
    private void InitTapJoy()
    {
        TapjoyUnity.Tapjoy.OnConnectSuccess += Tapjoy_OnConnected;
        TapjoyUnity.Tapjoy.OnConnectFailure += Tapjoy_OnConnectFailure;
        TapjoyUnity.TJPlacement.OnContentShow += OnContentShow;
        TapjoyUnity.TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
        TapjoyUnity.Tapjoy.OnSpendCurrencyResponse += OnSpendCurrencyResponse;
        TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponse += OnGetCurrencyBalanceResponse;
    }

    private void Tapjoy_OnConnectFailure()
    {
        Debug.LogError("Tapjoy Connect Failure");
    }

    /// <summary>
    /// The balance is reported, then spent. For example, a balance of 120 gives
    /// SendAwardCurrency(120) and SpendCurrency(120), and the flag stays set until
    /// OnSpendCurrencyResponse clears it.
    /// </summary>
    private void OnGetCurrencyBalanceResponse(string currencyName, int balance)
    {
        if (_needToWaitSpendCurrency)
        {
            return;
        }
        // A zero balance means there is nothing to award, so the flag stays clear.
        if (balance != 0)
        {
            ServerAzure.SendAwardCurrency(balance, CurrencyProvider.TapJoy);

            TapjoyUnity.Tapjoy.SpendCurrency(balance);

            // The analytics event is sent only when this call returns true.
            var isFirst = AppModel.GetAndUpdateIsFirstTapJoy();
            if (isFirst)
            {
                SendGALogEventSignal.Dispatch("User Acquisition Funnel", "First TapJoy", AnalyticConstants.EVENT_ID);
            }
            _needToWaitSpendCurrency = true;
        }
    }

    /// <summary>
    /// Clears the gate whatever the currency or remaining balance, so the next balance query can
    /// award again.
    /// </summary>
    private void OnSpendCurrencyResponse(string currencyName, int balance)
    {
        _needToWaitSpendCurrency = false;
    }

    private void Tapjoy_OnConnected()
    {
        // Creates the placement and asks for its content, so the first Tapjoy tap can show it.
        _placement = TapjoyUnity.TJPlacement.CreatePlacement("FreeCoinsScreen");
        _placement.RequestContent();
    }

    private void OnContentShow(TapjoyUnity.TJPlacement placement)
    {
        // Requests new content as soon as this content shows, so a later tap has something ready.
        placement.RequestContent();
    }

    private void HandlePlacementContentDismiss(TapjoyUnity.TJPlacement placement)
    {
        // Also queries the balance again, so currency credited during the offer is awarded through
        // OnGetCurrencyBalanceResponse.
        placement.RequestContent();
        TapjoyUnity.Tapjoy.GetCurrencyBalance();
    }

    private void OnV4VCResult(bool success, string name, int amount)
    {
        // A failed or skipped video awards nothing. The amount AdColony reports is sent to the
        // server as is.
        if (success)
        {
            var isFirst = AppModel.GetAndUpdateIsFirstAdColony();
            if (isFirst)
            {
                SendGALogEventSignal.Dispatch("User Acquisition Funnel", "First AdColony", AnalyticConstants.EVENT_ID);
            }
            ServerAzure.SendAwardCurrency(amount, CurrencyProvider.AdColony);
        }
    }

    /// <summary>
    /// ShowPopup activates the object and dispatches PopUpOpened, so OpenedPopUp runs first. The
    /// bonus state is then set again here.
    /// </summary>
    private void OpenPopUp()
    {
        TapjoyUnity.Tapjoy.GetCurrencyBalance();
        View.ShowPopup();

        if (PlayerInfoModel.NextQuickBonus == null)
        {
            View.Set50CoinsReadyForUsing();
        }
        else
        {
            StartTimerFor50Coins();
        }
    }

    private void ClosedPopUp()
    {
        TapjoyUnity.Tapjoy.GetCurrencyBalance();
    }

    /// <summary>
    /// Runs on every player-info refresh. After a collect, the message shows the new bankroll minus
    /// the one saved at the click. For example, 1000 before and 1050 after shows "50 Coins".
    /// </summary>
    private void GetPlayerInfoDone()
    {
        _getPlayerInfoDone = true;
        if (gameObject.activeSelf)
        {
            StartTimerFor50Coins();
        }
        if (_wasCollectedBonus)
        {
            _wasCollectedBonus = false;
            var dif = PlayerInfoModel.BankRoll - _countCoins;
            var model = new MessageBoxInfo()
            {
                MessageType = PopUpMessageType.QuickBonus,
                Message = dif + " " + Localization.Get("PopUp_MessageBox_Coins")
            };
            ShowMessageBoxSignal.Dispatch(model);
        }
    }

    /// <summary>
    /// NextQuickBonus is parsed as the time the bonus becomes ready. lastBonusTime is that time
    /// minus the bonus length and marks where the fill starts. For example, ready at 12:00 with a
    /// length of 3600 starts at 11:00. With a length of 0 it starts from now, so the fill begins
    /// almost full.
    /// </summary>
    private void StartTimerFor50Coins()
    {
        if (!_getPlayerInfoDone || !_gameInfoDownloaded)
        {
            return;
        }
        if (PlayerInfoModel.NextQuickBonus == null)
        {
            View.Set50CoinsReadyForUsing();
            return;
        }
        var quickBonusTime = System.DateTime.Parse(PlayerInfoModel.NextQuickBonus);
        var lastBonusTime = System.DateTime.Now.ToUniversalTime();
        if (gameInfoModel.QuickBonusLengthSeconds != 0)
        {
            var bonusTimeSpan = System.TimeSpan.FromSeconds(gameInfoModel.QuickBonusLengthSeconds);
            lastBonusTime = quickBonusTime - bonusTimeSpan;
        }

        View.StartUpdatingTimeForGetting50Coins(quickBonusTime, lastBonusTime);
    }

    /// <summary>
    /// Forwards the bonus time the view stored when the timer last started.
    /// </summary>
    private void ShowTimerForBonus(System.DateTime bonusTime)
    {
        ShowTimerForUnlock.Dispatch(bonusTime);
    }

    private void AdcolonyOnClick()
    {
        if (AdColony.IsV4VCAvailable(AppModel.AdColonyV4VCZoneId))
        {
            AdColony.ShowV4VC(false, AppModel.AdColonyV4VCZoneId);
        }
        else
        {
            ShowUIMessageSignal.Dispatch(Localization.Get("PopUp_General_AdColony_No_Video"), UILockerState.Informative);
        }
        // Sent whether or not a video was available.
        SendGALogEventSignal.Dispatch("Daily Performance", "Free_Coins_AdColony", AnalyticConstants.EVENT_ID);
    }

    private void TapJoyOnClick()
    {
        // The placement is made once Tapjoy connects; before that there is nothing to show.
        if (_placement != null && _placement.IsContentReady())
        {
            _placement.ShowContent();
        }
        else if (_placement != null)
        {
            // No content is ready yet, so this tap only requests it again and shows nothing.
            _placement.RequestContent();
        }
        SendGALogEventSignal.Dispatch("Daily Performance", "Free_Coins_Tapjoy", AnalyticConstants.EVENT_ID);
    }

    private void BuyOnClick()
    {
        PurchaseItemSignal.Dispatch(_packSerial, _googleId, _appleId);
    }

    /// <summary>
    /// The bankroll is saved before the server call, so GetPlayerInfoDone can work out the gain.
    /// The message appears only when GetPlayerInfoDoneSignal next fires.
    /// </summary>
    private void GetFreeCoins()
    {
        _wasCollectedBonus = true;
        _countCoins = PlayerInfoModel.BankRoll;

        ServerAzure.CollectBonus(BonusTypeEnum.Quick);
        SendGALogEventSignal.Dispatch("Daily Performance", "Free_Coins_Free50Coins", AnalyticConstants.EVENT_ID);
    }
}
