/*
 * Handles the server's bet-settled push. The first argument is parsed into a broadcast, and the
 * player's info is updated from it. Only if the player still holds a bet with that receipt does
 * the rest run: the bet is removed, its match item is destroyed and the green button is refreshed.
 * A win or loss notification is then filled and raised, and any open popup for that bet is told
 * the result.
 */
using System.Linq;
using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// The server settled a bet: the player is updated, the bet and its match item go, an in-app
/// notification tells the result, and an open popup of that bet learns it.
/// </summary>
public class MakeServerBetOutCommand : Command
{
    [Inject]
    public object[] Arguments { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public PopUpNotificationModel PopUpNotificationModel { get; set; }

    [Inject]
    public UpdatePlayerInfoSignal UpdatePlayerInfoSignal { get; set; }

    [Inject]
    public DestroyMatchItemViewSignal DestroyMatchItemViewSignal { get; set; }

    [Inject]
    public ChangeGreenButtonTextSignal ChangeGreenButtonTextSignal { get; set; }

    [Inject]
    public UpdateGreenButtonStatusSignal UpdateGreenButtonStatusSignal { get; set; }

    [Inject]
    public CreateBetoutNotificationSignal CreateBetoutNotificationSignal { get; set; }

    [Inject]
    public MakeServerBetOutIfPopUpActiveSignal MakeServerBetOutIfPopUpActiveSignal { get; set; }

    public override void Execute()
    {
        // Only Arguments[0] is read; serialising it to JSON and parsing it back turns the loosely
        // typed push payload into a ServerBetOutBroadcast.
        var broadcast = JsonMapper.ToObject<ServerBetOutBroadcast>(JsonMapper.ToJson(Arguments[0]));
        UpdatePlayerInfoSignal.Dispatch(new UpdatePlayerInfoModel { Model = broadcast.Data, IsLevelUp = broadcast.IsLevelUp, Bonus = broadcast.LevelUpBonus });

        var bet = PlayerInfoModel.Bets.FirstOrDefault(b => b.Reciept == broadcast.Reciept);
        // An unknown receipt ends here, after the player update above has already been dispatched.
        if (bet == null)
        {
            return;
        }
        PlayerInfoModel.Bets.Remove(bet);
        // A bet may have no match item on screen, so only an existing one is destroyed.
        if (bet.MatchView != null)
        {
            DestroyMatchItemViewSignal.Dispatch(bet.MatchView);
        }
        ChangeGreenButtonTextSignal.Dispatch();
        UpdateGreenButtonStatusSignal.Dispatch();

        PopUpNotificationModel.IsWin = broadcast.IsWin;
        PopUpNotificationModel.HomeTeam = bet.MatchObj.HomeTeam.TeamName;
        PopUpNotificationModel.AwayTeam = bet.MatchObj.AwayTeam.TeamName;
        PopUpNotificationModel.SportName = bet.MatchObj.MatchSport.SportName;
        PopUpNotificationModel.MatchId = bet.MatchId;
        // For example, a win of 150 shows "+150" and a loss of 150 shows "-150".
        PopUpNotificationModel.Message = (broadcast.IsWin ? "+" : "-") + broadcast.WinLossSize;
        CreateBetoutNotificationSignal.Dispatch();
        MakeServerBetOutIfPopUpActiveSignal.Dispatch(broadcast.Reciept, broadcast.WinLossSize);
    }
}
