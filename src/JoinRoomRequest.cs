/// <summary>
/// Request naming a player, a multiplayer room and the side to join.
/// </summary>
public class JoinRoomRequest
{
	public JoinRoomRequest ()
	{
	}
	public string PlayerId{ get; set; }
	public string MultiplayerRoomId{ get; set; }
	public SelectedOddSideEnum JoinSide{ get; set; }
}
