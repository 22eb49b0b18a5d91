using Assets.Scripts.IOC.Signal;
using seldania.main.app;
using strange.extensions.command.impl;

/// <summary>
/// Runs on every connect: closes the connection message and asks the server for the player.
/// </summary>
public class RequestPlayerInfoCommand : Command
{
    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public PeriodicLeaderboardBonusController PeriodicLeaderboardBonusController { get; set; }

    [Inject]
    public ConnectionSuccessfulSignal ConnectionSuccessfulSignal { get; set; }

    public override void Execute()
    {
        ConnectionSuccessfulSignal.Dispatch();

        Server.GetPlayerInfo(PeriodicLeaderboardBonusController.CreatePlayerInfoRequest());
    }
}
