/*
 * Scene entry component for the strange IoC context. Awake caps the frame rate at 30 and creates
 * the GameContext, Start connects Tapjoy, and quit and pause events are passed on to the
 * application model and the server.
 */
using UnityEngine;
using strange.extensions.context.impl;
using UnityEngine.CrashLog;
using TapjoyUnity;
using Assets.Scripts.IOC.Signal;

public class GameRoot : ContextView
{
    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public ApplicationPausedSignal ApplicationPausedSignal { get; set; }

    [Inject]
    public ApplicationModel AppModel { get; set; }

    [Inject]
    public ShowLobbySignal ShowLobbySignal { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    void Awake()
    {
        Application.targetFrameRate = 30;

        context = new GameContext(this);
    }

    void Start()
    {
        Tapjoy.Connect("YOUR_TAPJOY_SDK_KEY");
    }

    void OnApplicationQuit()
    {
        AppModel.ApplicationClosed = true;

        Server.CloseConnection();
    }

    public void OnApplicationPause(bool pause)
    {
        // ApplicationClosed follows the pause state, so it goes back to false on resume before the
        // signal is dispatched.
        AppModel.ApplicationClosed = pause;

        ApplicationPausedSignal.Dispatch(pause);
    }
}
