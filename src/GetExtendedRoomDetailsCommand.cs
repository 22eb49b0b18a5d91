using Assets.Scripts.IOC.Signal;
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.Messages;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Loads a room by its id (from an invite) and opens its details.
/// </summary>
public class GetExtendedRoomDetailsCommand : Command
{
    [Inject]
    public string RoomId { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public ShowUILoaderSignal ShowUILoaderSignal { get; set; }

    [Inject]
    public HideUILoaderSignal HideUILoaderSignal { get; set; }

    [Inject]
    public ShowRoomDetailsSignal ShowRoomDetailsSignal { get; set; }

    public override void Execute()
    {
        Retain();
        ShowUILoaderSignal.Dispatch(string.Empty);
        Server.GetSpecificMultiplayerRoom(new GetSpecificMultiplayerRoomRequest { RoomId = RoomId, PlayerId = PlayerIdModel.GetPlayerId() }, RoomLoaded);
    }

    private void RoomLoaded(Hub hub, ClientMessage originalMessage, ResultMessage result)
    {
        Release();
        HideUILoaderSignal.Dispatch();
        if (result.ReturnValue != null)
        {
            ShowRoomDetailsSignal.Dispatch(JsonMapper.ToObject<MultiplayerRoomModel>(JsonMapper.ToJson(result.ReturnValue)));
        }
    }
}
