/*
 * Shows and hides the multiplayer scene in response to global signals and logs screen views.
 * Showing activates this GameObject, opens the room list and logs analytics. The view's hide click
 * is turned into ShowLobbySignal, and that same signal then reaches HideView, which deactivates
 * the scene.
 */
using strange.extensions.mediation.impl;
using GameEnums;

public class SceneMultiplayerMediator : Mediator
{
    [Inject]
    public SceneMultiplayerView View { get; set; }

    [Inject]
    public Assets.Scripts.IOC.Signal.ShowUILoaderSignal ShowUILoaderSignal { get; set; }

    [Inject]
    public Assets.Scripts.IOC.Signal.ShowSceneMultiplayerSignal ShowSceneMultiplayerSignal { get; set; }

    [Inject]
    public Assets.Scripts.IOC.Signal.HideMultiplayerSignal HideMultiplayerSignal { get; set; }

    [Inject]
    public Assets.Scripts.IOC.Signal.ShowLobbySignal ShowLobbySignal { get; set; }

    [Inject]
    public ServerAzure ServerAzure { get; set; }

    [Inject]
    public ApplicationModel AppModel { get; set; }

	[Inject]
	public Assets.Scripts.IOC.Signal.SendGALogEventSignal SendGALogEventSignal { get; set; }

    public override void OnRegister()
    {
		View.Init();
        View.OnClickHideMultiplayer.AddListener(OnClickHideMultiplayer);
        ShowSceneMultiplayerSignal.AddListener(ShowMultiplayer);
        HideMultiplayerSignal.AddListener(HideMultiplayer);
        ShowLobbySignal.AddListener(HideView);
    }

    public override void OnRemove()
    {
        View.OnClickHideMultiplayer.RemoveListener(OnClickHideMultiplayer);
        ShowSceneMultiplayerSignal.RemoveListener(ShowMultiplayer);
        HideMultiplayerSignal.RemoveListener(HideMultiplayer);
        ShowLobbySignal.RemoveListener(HideView);
    }

    /// <summary>
    /// Skips the view call when the scene is already inactive, so HideMultiplayerSignal does not
    /// set off another OnClickHideMultiplayer dispatch and lobby switch.
    /// </summary>
    private void HideMultiplayer()
    {
        if (View._gameObject.activeInHierarchy)
        {
            View.HideMultiplayer();
        }
    }

    private void HideView()
    {
        View.HideView();
    }

    private void ShowMultiplayer()
    {
		SendGALogEventSignal.Dispatch("Daily Performance", "MP_Lobby_screen", AnalyticConstants.EVENT_ID);
		// The mediator shares the view's GameObject, so this turns the scene back on after
		// HideView turned it off.
		gameObject.SetActive(true);
        View.ShowMultiplayer();
        SendAnalyticsLog("Multiplayer_Room_List");
    }

    private void OnClickHideMultiplayer()
    {
        ShowLobbySignal.Dispatch();
        SendAnalyticsLog("Lobby");
    }

    private void SendAnalyticsLog(string screenName)
    {
        AppModel.GoogleAnalytics.LogScreen(screenName);
    }
}
