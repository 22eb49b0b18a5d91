using strange.extensions.command.impl;

/// <summary>
/// Shows the matches a new room can be on.
/// </summary>
public class CreateRoomMatchesCommand : Command
{
    [Inject]
    public CreateRoomModel CreateRoomModel { get; set; }

    public override void Execute()
    {
        CreateRoomModel.RoomMatches.Clear();
        foreach (var match in CreateRoomModel.Matches)
        {
            CreateRoomModel.RoomMatches.AddMatch(match);
        }
    }
}
