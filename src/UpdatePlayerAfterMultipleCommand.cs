using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Updates the player from a multiple bet's reply (with the full bet list after a bet-in), and
/// shows a mega win.
/// </summary>
public class UpdatePlayerAfterMultipleCommand : Command
{
    [Inject]
    public object Reply { get; set; }

    [Inject]
    public UpdatePlayerInfoSignal UpdatePlayerInfoSignal { get; set; }

    [Inject]
    public ShowMegaWinSignal ShowMegaWinSignal { get; set; }

    public override void Execute()
    {
        var response = JsonMapper.ToObject<CommonBetMultipleResponse>(JsonMapper.ToJson(Reply));
        UpdatePlayerInfoSignal.Dispatch(new UpdatePlayerInfoModel { Model = response.Data, IsLevelUp = response.IsLevelUp, Bonus = response.LevelUpBonus });
        if (response.IsMegaWin)
        {
            ShowMegaWinSignal.Dispatch(response.MegaWinAmount);
        }
    }
}
