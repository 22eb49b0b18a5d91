using Assets.Scripts.IOC.Signal;
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.Messages;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Loads a room by its id (from an invite) and opens its details over the lobby, opened as its
/// button does, so that Back lands on the room list. A room the server does not know opens nothing.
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

    [Inject]
    public MPFilterModel MPFilterModel { get; set; }

    public override void Execute()
    {
        Retain();
        ShowUILoaderSignal.Dispatch(string.Empty);
        MPFilterModel.InitializeRequestToGetAllMultiplayerFilters(RoomTypeEnum.Public);
        Server.GetRoomListAllFilters(MatchTypeEnum.RealWorld);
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
