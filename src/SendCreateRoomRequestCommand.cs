/*
 * Sends one create-room request built from CreateRoomModel and handles the reply in RoomCreated.
 * Retain keeps the command alive until the reply arrives, and the loader shown first is hidden on
 * any reply. On success the updated player is applied, the create screen closes and the room's
 * details open. For a private room the invite signal then goes out with the new room's id.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOC.Signal;
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.Messages;
using LitJson;
using strange.extensions.command.impl;

/// <summary>
/// Creates the room chosen on the new room's screen: the player pays the stake and joins on the
/// chosen side, and the new room's details open; a private room lets in the picked friends, who are
/// then invited.
/// </summary>
public class SendCreateRoomRequestCommand : Command
{
    [Inject]
    public CreateRoomModel CreateRoomModel { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public ShowUILoaderSignal ShowUILoaderSignal { get; set; }

    [Inject]
    public HideUILoaderSignal HideUILoaderSignal { get; set; }

    [Inject]
    public UpdatePlayerInfoSignal UpdatePlayerInfoSignal { get; set; }

    [Inject]
    public CloseCreateRoomAfterCreatedRoomClickSignal CloseCreateRoomAfterCreatedRoomClickSignal { get; set; }

    [Inject]
    public ShowRoomDetailsSignal ShowRoomDetailsSignal { get; set; }

    [Inject]
    public FaceBookModel FaceBookModel { get; set; }

    [Inject]
    public InvitePlayersToCreatedRoomSignal InvitePlayersToCreatedRoomSignal { get; set; }

    public override void Execute()
    {
        Retain();
        ShowUILoaderSignal.Dispatch(string.Empty);
        var match = CreateRoomModel.CurrentMatch;
        // A private room authorizes the friends ticked in the picker, turned into player entries;
        // any other room type sends an empty list. The list is also kept on the model.
        CreateRoomModel.AuthorizedFacebookUsers = CreateRoomModel.RoomType != RoomTypeEnum.Private ? new List<PlayerInfoModel>()
            : FaceBookModel.FilteredFriendsList.Where(friend => friend.IsSelectedForMultiplayer).Select(friend => new PlayerInfoModel { FacebookId = friend.Id, PlayerLabel = friend.Name }).ToList();
        Server.SendCreateRoom(new CreateRoomRequest
        {
            PlayerId = PlayerIdModel.GetPlayerId(),
            DeviceID = PlayerIdModel.GetPlayerDeviceId(),
            Room = new MultiplayerRoomModel
            {
                RoomMatchId = match.MatchId,
                RoomMatch = match,
                RoomType = CreateRoomModel.RoomType,
                RoomStake = CreateRoomModel.RoomStake,
                RoomGoldenBallStake = CreateRoomModel.RoomBalls,
                Authorized = CreateRoomModel.AuthorizedFacebookUsers,
            },
            JoinSide = CreateRoomModel.JoinSide,
            FacebookRequestId = CreateRoomModel.FacebookRequestId,
        }, RoomCreated);
    }

    private void RoomCreated(Hub hub, ClientMessage originalMessage, ResultMessage result)
    {
        Release();
        HideUILoaderSignal.Dispatch();
        // A null result stops here: the loader is hidden and nothing else changes.
        if (result.ReturnValue == null)
        {
            return;
        }
        // The reply is serialized to JSON and read back, which maps the untyped value onto
        // CreateRoomResponse.
        var response = JsonMapper.ToObject<CreateRoomResponse>(JsonMapper.ToJson(result.ReturnValue));
        UpdatePlayerInfoSignal.Dispatch(new UpdatePlayerInfoModel { Model = response.UpdatedPlayer });
        CloseCreateRoomAfterCreatedRoomClickSignal.Dispatch();
        ShowRoomDetailsSignal.Dispatch(response.Room);
        if (response.Room.RoomType == RoomTypeEnum.Private)
        {
            // The invite uses the id the server assigned, which exists only after the room is
            // created.
            InvitePlayersToCreatedRoomSignal.Dispatch(response.Room.RoomId);
        }
    }
}
