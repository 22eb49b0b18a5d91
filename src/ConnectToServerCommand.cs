using strange.extensions.command.impl;

/// <summary>
/// Opens the server connection, at the start and again after it was lost.
/// </summary>
public class ConnectToServerCommand : Command
{
    [Inject]
    public ServerAzure Server { get; set; }

    public override void Execute()
    {
        Server.Connect();
    }
}
