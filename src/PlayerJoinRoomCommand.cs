using Assets.Scripts.IOC.Signal;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Players joined rooms (server push): the betters of each room are updated.
/// </summary>
public class PlayerJoinRoomCommand : Command
{
    [Inject]
    public object[] Arguments { get; set; }

    [Inject]
    public UpdateRoomBettersSignal UpdateRoomBettersSignal { get; set; }

    public override void Execute()
    {
        foreach (var argument in Arguments)
        {
            var broadcast = JsonMapper.ToObject<PlayerJoinedRoomBroadcast>(JsonMapper.ToJson(argument));
            UpdateRoomBettersSignal.Dispatch(broadcast.RoomId, broadcast.JoiningPlayer, broadcast.Side);
        }
    }
}
