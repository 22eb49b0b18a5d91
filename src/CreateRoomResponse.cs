/// <summary>
/// Response payload pairing an updated player record with a multiplayer room.
/// </summary>
public class CreateRoomResponse
{
    public CreateRoomResponse()
    {
    }

    public PlayerInfoModel UpdatedPlayer { get; set; }
    public MultiplayerRoomModel Room { get; set; }
}
