/*
 * Holds the picker's UI. Init wires the invite button and starts the panel hidden. ShowFriends
 * rebuilds the list from scratch, and Friends keeps the rows made last; the mediator checks taps
 * against those rows.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// The friends picker of a room: a loader, the friends to pick, and the button that invites the
/// picked ones.
/// </summary>
public class RoomInviteFriendsContainerView : View
{
    public Signal InviteSignal = new Signal();

    public List<InviteFriendItemView> Friends = new List<InviteFriendItemView>();

    public void Init()
    {
        EventDelegate.Set(transform.FindChild("InviteToRoomButton").GetComponent<UIButton>().onClick, InviteSignal.Dispatch);
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowLoader(bool show)
    {
        transform.FindChild("Loader").gameObject.SetActive(show);
    }

    public void ShowFriends(List<FacebookUser> friends)
    {
        var list = transform.FindChild("FriendsList");
        // Both the child objects and Friends are cleared, so a tap on an old row cannot match
        // after a rebuild.
        NGUITools.DestroyChildren(list);
        Friends.Clear();
        foreach (var friend in friends)
        {
            var item = NGUITools.AddChild(list.gameObject, Resources.Load<GameObject>("RoomInvite/FriendItem")).GetComponent<InviteFriendItemView>();
            item.SetFacebookUser(friend);
            // The row's selection is restored from the user, so picks survive closing and
            // reopening the picker.
            item.ShowSelected(friend.IsSelectedForMultiplayer);
            Friends.Add(item);
        }
    }
}
