using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;

/// <summary>
/// Starts the game: applies the stored sound setting, prepares the server client and connects. The splash finishes and the lobby
/// shows once the first player info has arrived.
/// </summary>
public class StartCommand : Command
{
    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public ApplicationModel AppModel { get; set; }

    [Inject]
    public LoadingStatusChangedSignal LoadingStatusChangedSignal { get; set; }

    [Inject]
    public ConnectToServerSignal ConnectToServerSignal { get; set; }

    [Inject]
    public ShowLobbySignal ShowLobbySignal { get; set; }

    [Inject]
    public RegisterPushNotificationsSignal RegisterPushNotificationsSignal { get; set; }

    public override void Execute()
    {
        Retain();

        SoundManagerView.MuteSound(AppModel.IsSoundMuted);

        Server.Init();
        Server.PlayerInfoReceivedSignal.AddListener(OnPlayerInfoReceived);

        LoadingStatusChangedSignal.Dispatch("Connecting...", 0.5f);
        ConnectToServerSignal.Dispatch();
    }

    private void OnPlayerInfoReceived()
    {
        Server.PlayerInfoReceivedSignal.RemoveListener(OnPlayerInfoReceived);
        RegisterPushNotificationsSignal.Dispatch();

        LoadingStatusChangedSignal.Dispatch("Loading complete", 1f);
        ShowLobbySignal.Dispatch();

        Release();
    }
}
