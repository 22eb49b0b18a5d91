using System.Linq;
using Facebook.Unity;
using strange.extensions.command.impl;

/// <summary>
/// Sends the Facebook request to the friends picked for the room, then lets them into the room on
/// the server and clears the picks.
/// </summary>
public class InvitePlayersToCreatedRoomCommand : Command
{
    [Inject]
    public string RoomId { get; set; }

    [Inject]
    public FaceBookModel FaceBookModel { get; set; }

    [Inject]
    public ServerAzure ServerAzure { get; set; }

    public override void Execute()
    {
        var picked = FaceBookModel.FilteredFriendsList.Where(friend => friend.IsSelectedForMultiplayer).ToList();
        if (picked.Count == 0)
        {
            return;
        }
        Retain();
        FB.AppRequest("Join my bet room!", picked.Select(friend => friend.Id), null, null, null, RoomId, "Join my bet room!", result =>
        {
            var players = picked.Select(friend => new PlayerInfoModel { FacebookId = friend.Id, PlayerLabel = friend.Name }).ToList();
            ServerAzure.AddPlayersToRoom(RoomId, players, result.RequestID);
            FaceBookModel.ClearSelectedForMPFriends();
            Release();
        });
    }
}
