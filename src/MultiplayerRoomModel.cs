using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Full state of one multiplayer betting room: the stakes, the pot and the players on each side.
/// </summary>
public class MultiplayerRoomModel{

	public MultiplayerRoomModel(){
	}
	/// <summary>
	/// Filled by the injection container. JoinedSide needs it and fails if it was never injected.
	/// </summary>
	[Inject]
	public  PlayerIdModel PlayerIdModel{ get; set; }

	/*
	 *   FULL ROOM STATUS
	 */

	/// <summary>
	/// The room identifier.
	/// </summary>
	public string RoomId{ get; set; }

	/// <summary>
	/// The creating player.
	/// </summary>
	public PlayerInfoModel CreatingPlayer{ get; set; }

	/// <summary>
	/// The room match identifier.
	/// </summary>
	public int RoomMatchId{ get; set; }

	/// <summary>
	/// The match info
	/// </summary>
	public MatchModel RoomMatch{ get; set; }

	/// <summary>
	/// The type of the room.
	/// </summary>
	public RoomTypeEnum RoomType{ get; set; }

	/// <summary>
	/// The room stake.
	/// </summary>
	public int RoomStake{ get; set; }

	/// <summary>
	/// The room golden ball stake.
	/// </summary>
	public int RoomGoldenBallStake{get;set;}

	/// <summary>
	/// The total pot.
	/// </summary>
	public int TotalPot{ get; set; }

	/// <summary>
	/// The total golden balls.
	/// </summary>
	public int TotalGoldenBalls { get; set; }

	/// <summary>
	/// The authorized.
	/// </summary>
	public List<PlayerInfoModel> Authorized{ get; set; }

	/// <summary>
	/// The home count.
	/// </summary>
	public int HomeCount{ get; set; }

	/// <summary>
	/// The draw count.
	/// </summary>
	public int DrawCount{ get; set; }

	/// <summary>
	/// The away count.
	/// </summary>
	public int AwayCount{ get; set; }
	/// <summary>
	/// The home betters.
	/// </summary>
	public List<PlayerInfoModel> HomeBetters{ get; set; }

	/// <summary>
	/// The draw betters.
	/// </summary>
	public List<PlayerInfoModel> DrawBetters{ get; set; }

	/// <summary>
	/// The away betters.
	/// </summary>
	public List<PlayerInfoModel> AwayBetters{ get; set; }

	/// <summary>
	/// The room final site.
	/// </summary>
	public SelectedOddSideEnum RoomFinalSide{ get; set; }

	/// <summary>
	/// The room status.
	/// </summary>
	public RoomStatusEnum RoomStatus { get; set; }

	/// <summary>
	/// Returns the side the local player is on, or Undefined if none. The side lists must be
	/// non-null. When the player is on more than one list, the later check wins, in the order Home,
	/// then Draw, then Away.
	/// </summary>
	public SelectedOddSideEnum JoinedSide()
	{
		var playerId = PlayerIdModel.GetPlayerId();
		SelectedOddSideEnum side = SelectedOddSideEnum.Undefined;
		if (HomeBetters.Any (p => {
			return p.PlayerId.Equals (playerId);
		})) {
			side = SelectedOddSideEnum.Home;
		}

		if (DrawBetters.Any (p => {
			return p.PlayerId.Equals (playerId);
		})) {
			side = SelectedOddSideEnum.Draw;
		}

		if (AwayBetters.Any (p => {
			return p.PlayerId.Equals (playerId);
		})) {
			// Away returns at once, so it takes priority over a Home or Draw match found earlier.
			return SelectedOddSideEnum.Away;
		}
		return side;
	}


	/// <summary>
	/// Adds a player to one side only if their id is not already on that side. Each real add raises
	/// the pot by RoomStake and the golden balls by RoomGoldenBallStake. For example, a stake of
	/// 100 with a pot of 300 gives 400. A repeat join changes nothing. Undefined sides fall through
	/// to default and are ignored. HomeCount, DrawCount and AwayCount are not touched here.
	/// </summary>
	internal void AddBetter(PlayerInfoModel joinedPlayer, SelectedOddSideEnum side)
	{
		switch (side)
		{
		case SelectedOddSideEnum.Home:
			// This checks duplicates within this side only. The same player can still be added to
			// another side.
			if (HomeBetters.All (p => {
				return !p.PlayerId.Equals (joinedPlayer.PlayerId);
			})) {
				HomeBetters.Add (joinedPlayer);
				TotalPot += RoomStake;
				TotalGoldenBalls += RoomGoldenBallStake;
			}
			break;
		case SelectedOddSideEnum.Draw:
			if (DrawBetters.All (p => {
				return !p.PlayerId.Equals (joinedPlayer.PlayerId);
			})) {
				DrawBetters.Add (joinedPlayer);
				TotalPot += RoomStake;
				TotalGoldenBalls += RoomGoldenBallStake;
			}
			break;
		case SelectedOddSideEnum.Away:
			if (AwayBetters.All (p => {
				return !p.PlayerId.Equals (joinedPlayer.PlayerId);
			})) {
				AwayBetters.Add (joinedPlayer);
				TotalPot += RoomStake;
				TotalGoldenBalls += RoomGoldenBallStake;
			}
			break;
		default:
			break;
		}
	}
}
