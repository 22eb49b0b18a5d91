/*
 * Sets up the cashier popup: it initialises and closes the view, then registers it on the
 * application model. It fills the view with credit packs from the game info model on request, and
 * logs a screen view plus an analytics event whenever the view reports that credits were shown.
 */
using strange.extensions.mediation.impl;
using GameEnums;

public class PopUpCashierMediator : Mediator
{
	[Inject]
	public PopUpCashierView View { get; set; }

    [Inject]
    public ApplicationModel AppModel { get; set; }

    [Inject]
    public GameInfoModel gameInfoModel { get; set; }

	[Inject]
	public PlayerInfoModel PlayerInfoModel { get; set; }

	[Inject]
	public Assets.Scripts.IOC.Signal.SendGALogEventSignal SendGALogEventSignal { get; set; }


	public override void OnRegister()
	{
		View.Init();
		// Closed right after Init so the popup starts hidden before it is stored on AppModel.
		View.ClosePopUp();
		AppModel.PopUpCashier = View; 
		View.UpdateGameInfo.AddListener(UpdateGameInfo);
		View.CreditsShowed.AddListener (AnalyticsLog);
    }

	public override void OnRemove()
	{
		View.UpdateGameInfo.RemoveListener(UpdateGameInfo);
		View.CreditsShowed.RemoveListener (AnalyticsLog);
	}

	private void AnalyticsLog()
	{
		AppModel.GoogleAnalytics.LogScreen ("Credits Screen");
		SendGALogEventSignal.Dispatch("User Acquisition Funnel", "Cashier_Screen", AnalyticConstants.EVENT_ID);
	}

	private void UpdateGameInfo()
	{		
		View.GetGameInfo(gameInfoModel.CreditPacks, gameInfoModel.GBCreditPacks);
	}
}
