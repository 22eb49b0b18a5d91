/*
 * Drives the room's friends picker. Opening it stores the room id, shows the panel, and then
 * either starts a friends load or lists the friends already loaded. A load-complete signal is
 * handled only when its source is FROM_ROOM, so loads started elsewhere do not refill this list. A
 * tap toggles the friend's IsSelectedForMultiplayer flag, which lives on the FacebookUser and so
 * outlasts the rebuilt rows. The invite button sends the stored room id, or nothing for a room
 * that is not yet created, and then hides the panel.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Opens the picker for the room whose invite button was pressed, or for the private room being
/// created, loading the friends first when none are loaded; picked friends are invited to that room
/// (a new room's once it is created).
/// </summary>
public class RoomInviteFriendsContainerMediator : Mediator
{
    [Inject] public RoomInviteFriendsContainerView View { get; set; }
    [Inject] public CreateRoomModel CreateRoomModel { get; set; }
    [Inject] public FaceBookModel FaceBookModel { get; set; }
    [Inject] public ShowFriendsListFromRoomDetailsSignal ShowFriendsListFromRoomDetailsSignal { get; set; }
    [Inject] public StartLoadingFriendsCommandSignal StartLoadingFriendsCommandSignal { get; set; }
    [Inject] public LoadingFriendsCompleteSignal LoadingFriendsCompleteSignal { get; set; }
    [Inject] public InviteFriendOnClickItemSignal InviteFriendOnClickItemSignal { get; set; }
    [Inject] public InvitePlayersToCreatedRoomSignal InvitePlayersToCreatedRoomSignal { get; set; }
    [Inject] public ShowInviteFriendsRoomSignal ShowInviteFriendsRoomSignal { get; set; }
    [Inject] public HideInviteFriendsRoomSignal HideInviteFriendsRoomSignal { get; set; }

    /// <summary>
    /// Null while the picker serves a room that is still being created.
    /// </summary>
    string _roomId;

    public override void OnRegister()
    {
        View.Init();
        // Gives the create-room model the view so create-room code can reach the picker.
        CreateRoomModel.RoomInviteFriends = View;
        ShowFriendsListFromRoomDetailsSignal.AddListener(Open);
        ShowInviteFriendsRoomSignal.AddListener(OpenForNewRoom);
        HideInviteFriendsRoomSignal.AddListener(View.Hide);
        LoadingFriendsCompleteSignal.AddListener(FriendsLoaded);
        InviteFriendOnClickItemSignal.AddListener(FriendClicked);
        View.InviteSignal.AddListener(Invite);
    }

    public override void OnRemove()
    {
        ShowFriendsListFromRoomDetailsSignal.RemoveListener(Open);
        ShowInviteFriendsRoomSignal.RemoveListener(OpenForNewRoom);
        HideInviteFriendsRoomSignal.RemoveListener(View.Hide);
        LoadingFriendsCompleteSignal.RemoveListener(FriendsLoaded);
        InviteFriendOnClickItemSignal.RemoveListener(FriendClicked);
        View.InviteSignal.RemoveListener(Invite);
    }

    void Open(string roomId)
    {
        _roomId = roomId;
        View.Show();
        if (FaceBookModel.NeedToLoad())
        {
            View.ShowLoader(true);
            StartLoadingFriendsCommandSignal.Dispatch(LoadedFriendsSource.FROM_ROOM);
        }
        else
        {
            View.ShowFriends(FaceBookModel.FilteredFriendsList);
        }
    }

    void OpenForNewRoom()
    {
        // With a null id Invite sends nothing; the picks stay on the users' flags, where the
        // create-room command reads them.
        Open(null);
    }

    void FriendsLoaded(LoadedFriendsSource source)
    {
        if (source == LoadedFriendsSource.FROM_ROOM)
        {
            View.ShowLoader(false);
            View.ShowFriends(FaceBookModel.FilteredFriendsList);
        }
    }

    void FriendClicked(InviteFriendItemView item)
    {
        // Taps on items that are not in this picker's current rows are ignored.
        if (View.Friends.Contains(item))
        {
            item.FacebookUser.IsSelectedForMultiplayer = !item.FacebookUser.IsSelectedForMultiplayer;
            // The row shows the new value of the flag, so the row and the user stay in step.
            item.ShowSelected(item.FacebookUser.IsSelectedForMultiplayer);
        }
    }

    void Invite()
    {
        if (_roomId != null)
        {
            InvitePlayersToCreatedRoomSignal.Dispatch(_roomId);
        }
        View.Hide();
    }
}
