/*
 * Executes by asking the injected ServerAzure to request game info.
 */
using strange.extensions.command.impl;

public class GetGameInfoCommand : Command
{
    [Inject]
    public ServerAzure Server { get; set; }

    public override void Execute()
    {
        Server.GetGameInfo();
    }
}
