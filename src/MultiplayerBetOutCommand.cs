using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// A room the player is in was settled (server push): the player is updated and the result is
/// kept for the room's win or lose panel.
/// </summary>
public class MultiplayerBetOutCommand : Command
{
    [Inject]
    public object[] Arguments { get; set; }

    [Inject]
    public PopUpNotificationModel PopUpNotificationModel { get; set; }

    [Inject]
    public UpdatePlayerInfoSignal UpdatePlayerInfoSignal { get; set; }

    public override void Execute()
    {
        foreach (var argument in Arguments)
        {
            var broadcast = JsonMapper.ToObject<ServerMultiplayerBetoutBroadcast>(JsonMapper.ToJson(argument));
            PopUpNotificationModel.IsWin = broadcast.IsWin;
            PopUpNotificationModel.RoomId = broadcast.RoomId;
            UpdatePlayerInfoSignal.Dispatch(new UpdatePlayerInfoModel { Model = broadcast.Data, IsLevelUp = broadcast.IsLevelUp, Bonus = broadcast.LevelUpBonus });
        }
    }
}
