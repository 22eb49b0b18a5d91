using strange.extensions.command.impl;

/// <summary>
/// Shows the sports a new room can be on.
/// </summary>
public class CreateRoomSportsCommand : Command
{
    [Inject]
    public CreateRoomModel CreateRoomModel { get; set; }

    public override void Execute()
    {
        CreateRoomModel.View.ClearSports();
        foreach (var sport in CreateRoomModel.Sports)
        {
            CreateRoomModel.View.AddSport(sport);
        }
    }
}
