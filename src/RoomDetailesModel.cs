/*
 * Derives room-detail values from the selected room and the injected player info: the bettors on a
 * chosen side, the bankroll and golden-ball checks, whether the player has joined, and the
 * per-person share of the pot and balls. SelectedRoomModel must be set before any of these
 * properties is read.
 */
using strange.extensions.signal.impl;
using System.Collections.Generic;
using strange.extensions.injector.impl;
using UnityEngine;

public class RoomDetailesModel
{
    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    public RoomDetailsView RoomDetailsView { get; set; }
    public RoomPeopelsView RoomPeopelsView { get; set; }

    public SelectedOddSideEnum SelectedBetSide { get; internal set; }
    public MultiplayerRoomModel SelectedRoomModel { get; set; }
    public List<PlayerInfoModel> Betters
    {
        get
        {
            // Any side other than Home, Draw or Away yields a fresh empty list rather than null.
            switch (SelectedBetSide)
            {
                case SelectedOddSideEnum.Home:
                    return SelectedRoomModel.HomeBetters;
                case SelectedOddSideEnum.Draw:
                    return SelectedRoomModel.DrawBetters;
                case SelectedOddSideEnum.Away:
                    return SelectedRoomModel.AwayBetters;
                default:
                    return new List<PlayerInfoModel>();

            }
        }
    }

    public bool HaveEnoughBankRoll
    {

        get
        {
            // Returns false once the player is in the room, even with enough funds. For example, a
            // stake of 100 against a bankroll of 250 gives true only before joining.
            return SelectedRoomModel.RoomStake <= PlayerInfoModel.BankRoll && !IsPlayerInRoom;
        }
    }
    public bool HaveEnoughGoldenBalls
    {

        get
        {
            return SelectedRoomModel.RoomGoldenBallStake <= PlayerInfoModel.GoldenBalls && !IsPlayerInRoom;
        }
    }

    public bool IsPlayerInRoom
    {
        get
        {
            return SelectedRoomModel.JoinedSide() != SelectedOddSideEnum.Undefined;
        }
    }

    public int CreditsToWin
    {
        get
        {
            // Splits the total pot evenly by integer division among the bettors on the side the
            // player joined. For example, a pot of 1000 with 3 home bettors gives 333, and not
            // having joined gives 0.
            switch (SelectedRoomModel.JoinedSide())
            {
                case SelectedOddSideEnum.Home:
                    return SelectedRoomModel.TotalPot / SelectedRoomModel.HomeBetters.Count;
                case SelectedOddSideEnum.Draw:
                    return SelectedRoomModel.TotalPot / SelectedRoomModel.DrawBetters.Count;
                case SelectedOddSideEnum.Away:
                    return SelectedRoomModel.TotalPot / SelectedRoomModel.AwayBetters.Count;
                default:
                    return 0;
            }
        }
    }

    public int BallsToWin
    {
        get
        {
            // Applies the same split as CreditsToWin to TotalGoldenBalls.
            switch (SelectedRoomModel.JoinedSide())
            {
                case SelectedOddSideEnum.Home:
                    return SelectedRoomModel.TotalGoldenBalls / SelectedRoomModel.HomeBetters.Count;
                case SelectedOddSideEnum.Draw:
                    return SelectedRoomModel.TotalGoldenBalls / SelectedRoomModel.DrawBetters.Count;
                case SelectedOddSideEnum.Away:
                    return SelectedRoomModel.TotalGoldenBalls / SelectedRoomModel.AwayBetters.Count;
                default:
                    return 0;
            }
        }
    }
}
