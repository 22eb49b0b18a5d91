/*
 * Joins the selected multiplayer room on the side chosen in the room details model. It shows the
 * loader, sends a join request through the server connection and keeps the command alive until the
 * hub callback arrives. The callback applies any returned player info, hides the loader and the
 * bet-in panel, and dispatches a refresh of the room's betters.
 */
using Assets.Scripts.IOC.Signal;
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.Messages;
using LitJson;
using Strategies.ClientCommunication;
using UnityEngine;
using strange.extensions.command.impl;

public class JoinMultiplayerRoomCommand : Command
{
    [Inject]
    public RoomDetailesModel RoomDetailesModel { get; set; }

    [Inject]
    public ServerAzure ServerAzure { get; set; }

    [Inject]
    public ShowUILoaderSignal ShowUILoaderSignal { get; set; }

    [Inject]
    public HideUILoaderSignal HideUILoaderSignal { get; set; }

    [Inject]
    public HideRoomBetInSignal HideRoomBetInSignal { get; set; }

    [Inject]
    public HideRoomDetailesSignal HideRoomDetailesSignal { get; set; }

    [Inject]
    public UpdatePlayerInfoSignal UpdatePlayerInfoSignal { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public PlayerIdModel PlayerIdModel { get; set; }

    [Inject]
    public UpdateRoomBettersSignal UpdateRoomBettersSignal { get; set; }

    public override void Execute()
    {
        // Without a selected room nothing is sent, no loader is shown and the command ends at
        // once.
        if (RoomDetailesModel.SelectedRoomModel == null) return;

        // Retain stops the command from finishing when Execute returns, because the result arrives
        // later in JoinRoomCallback, which calls Release.
        Retain();
        ShowUILoaderSignal.Dispatch(string.Empty);

        JoinRoomRequest joinRoomRequest = new JoinRoomRequest
        {
            PlayerId = global::PlayerIdModel.GetPlayerId(),
            MultiplayerRoomId = RoomDetailesModel.SelectedRoomModel.RoomId,
            JoinSide = RoomDetailesModel.SelectedBetSide
        };
        ServerAzure.JoinMultiplayerRoom(joinRoomRequest, JoinRoomCallback);
    }

    private void JoinRoomCallback(Hub hub, ClientMessage originalMessage, ResultMessage result)
    {
        Release();

        // A null return value skips the player update, but the loader and panel are still hidden
        // and betters refreshed.
        if (result.ReturnValue != null)
            UpdatePlayerInfo(result.ReturnValue);

        HideUILoaderSignal.Dispatch();
        HideRoomBetInSignal.Dispatch();
        UpdateRoomBettersSignal.Dispatch(RoomDetailesModel.SelectedRoomModel.RoomId, PlayerInfoModel, RoomDetailesModel.SelectedBetSide);
        
    }

    private void UpdatePlayerInfo(object response)
    {
        // The untyped response is serialised to JSON text and parsed back so LitJson can map it
        // onto a PlayerInfoModel.
        string miniJson = JsonMapper.ToJson(response);
        JsonData jsonData = JsonMapper.ToObject(miniJson);

        PlayerInfoModel playerInfo = JsonMapper.ToObject<PlayerInfoModel>(JsonMapper.ToJson(jsonData));

        // Info for any other player id is dropped, and no update signal is sent.
        if (!PlayerInfoModel.PlayerId.Equals(playerInfo.PlayerId))
        {
            return;
        }

        UpdatePlayerInfoModel updatePlayerInfoModel = new UpdatePlayerInfoModel
        {
            Model = playerInfo,
            IsLevelUp = false,
            Bonus = 0,
            Reciept = null
        };

        UpdatePlayerInfoSignal.Dispatch(updatePlayerInfoModel);
    }
}
