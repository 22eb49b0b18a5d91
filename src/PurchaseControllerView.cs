/*
 * Connects the injected signals and models to the static PurchaseController singleton and to the
 * server. Start publishes Instance and subscribes to two signals. When game info arrives, the
 * controller is initialized with both credit pack lists, and each purchase request is forwarded to
 * the controller's BuyItem. PurchaseCompleted reports analytics and sends the receipt to the
 * server, and the loader methods show or hide a waiting overlay.
 */
using Assets.Scripts.IOC.Signal;
using Assets.Scripts.UI.Controllers;
using seldania.main.app;
using seldania.main.UI.Controllers;
using seldania.main.UI.Models;
using strange.extensions.mediation.impl;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PurchaseControllerView : View
{
    public static PurchaseControllerView Instance;

    [Inject]
    public ServerAzure Server { get; set; }
	
	[Inject]
    public PurchaseItemSignal PurchaseItemSignal { get; set; }
	
	[Inject]
    public ShowUILoaderSignal ShowLoaderSignal { get; set; }
	
	[Inject]
    public HideUILoaderSignal HideUiLoaderSignal { get; set; }
	
	[Inject]
    public ApplicationModel AppModel { get; set; }
	
	[Inject]
    public GameInfoModel GameInfoModel { get; set; }
	
	[Inject]
    public PlayerIdModel PlayerIdModel { get; set; }

    [Inject]
    public GameInfoDownloadedSignal GameInfoDownloadedSignal { get; set; }
	
	[Inject]
	public SendGALogEventSignal SendGALogEventSignal { get; set; }

    protected override void Start()
    {
        base.Start();

        // Instance stays null until this Start has run, so anything that reads it earlier gets
        // null.
        Instance = this;

        GameInfoDownloadedSignal.AddListener(OnGameInfoDownloaded);

        PurchaseItemSignal.AddListener(BuyItem);
    }


    private void OnGameInfoDownloaded()
    {
        PurchaseController.Instance.Initialize(GameInfoModel.CreditPacks, GameInfoModel.GBCreditPacks);
    }


    private void BuyItem(int packSerial, string androidItemId, string iOsItemId)
    {
        PurchaseController.Instance.BuyItem(packSerial, androidItemId, iOsItemId);
    }


    public void PurchaseCompleted(int packSerial, UnityEngine.Purchasing.PurchaseEventArgs args)
    {
        // GetAndUpdateIsFirstDeposit is asked twice, once with an empty key and once with the
        // localized price. Each true result sends its own First_Deposit event.
        if (AppModel.GetAndUpdateIsFirstDeposit(string.Empty))
            SendGALogEventSignal.Dispatch("User Acquisition Funnel", "First_Deposit", AnalyticConstants.EVENT_ID);
		if (AppModel.GetAndUpdateIsFirstDeposit(args.purchasedProduct.metadata.localizedPriceString))
            SendGALogEventSignal.Dispatch("User Acquisition Funnel", "First_Deposit_" + args.purchasedProduct.metadata.localizedPriceString, AnalyticConstants.EVENT_ID);
        // Sent for every purchase; for pack 3 the event name is "Purchase_Package_3_" followed by
        // the localized price string.
        SendGALogEventSignal.Dispatch("User Acquisition Funnel", "Purchase_Package_" + packSerial + "_" + args.purchasedProduct.metadata.localizedPriceString, AnalyticConstants.EVENT_ID);
        
        PlacePurchaseRequest req = new PlacePurchaseRequest()
        {
            CreditPackSerial = packSerial,
            PlayerId = PlayerIdModel.GetPlayerId(),
            Receipt = args.purchasedProduct.receipt,
            StoreId = StoreEnum.Google
        };

        Server.SendPurchasedData(req);
    }

    public void ShowLoader()
    {
        ShowLoaderSignal.Dispatch(Localization.Get("Loader_Waiting_For_Purchasing"));
    }

    public void HideLoader()
    {
        // Waits 0.3 s before hiding. The coroutine runs on this view, so the hide does not happen
        // if the view is disabled or destroyed first.
        StartCoroutine(HideLoaderCoroutine());
    }

    public void HideLoaderSignal()
    {
        HideUiLoaderSignal.Dispatch();
    }

    IEnumerator HideLoaderCoroutine()
    {
        yield return new WaitForSeconds(0.3f);
        HideLoaderSignal();
    }
}
