using strange.extensions.command.impl;

/// <summary>
/// Asks for the matches of the new room's filters.
/// </summary>
public class ReloadRoomMatchesCommand : Command
{
    [Inject]
    public CreateRoomModel CreateRoomModel { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    public override void Execute()
    {
        Server.GetRoomMatchesByFilter(CreateRoomModel.MatchRequest);
    }
}
