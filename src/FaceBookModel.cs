/*
 * Keeps the loaded friends list and a filtered view of it for paging and selection. Assigning
 * FriendsList or FilterString recomputes the view. With no filter, the view is the very same list
 * object as the friends list; otherwise it is a new list of name matches. Selection flags live on
 * each FacebookUser, so clearing them changes the shared user objects.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class FaceBookModel
{
    public const int FRIENDS_ON_PAGE = 10;

    string _filterString;
    List<FacebookUser> _friends = new List<FacebookUser>();
    List<FacebookUser> _filteredFriends = new List<FacebookUser>();

    public FriendsMenuView FriendsMenuView { get; set; }
    public InitialFriendsMenuView InitialFriendsMenuView { get; set; }
    public List<FacebookUser> FriendsList
    {
        set
        {
            // Stores the given list object itself and clears the filter, so the filtered view
            // becomes that same list.
            _friends = value;
            FilterString = null;
        }
    }

    public string FilterString
    {
        get
        {
            return _filterString;
        }
        set
        {
            if (string.IsNullOrEmpty(value))
            {
                _filterString = value;
                _filteredFriends = _friends;
            }
            else
            {
                // Case-insensitive substring match on lowercased names, run against the friends
                // present at the time of setting. A friend with a null Name makes this throw.
                _filterString = value.ToLower();
                _filteredFriends = _friends.Where(f => f.Name.ToLower().Contains(FilterString)).ToList();
            }
        }
    }

    public int NumberOfPages
    {
        get
        {
            // Pages of 10: 23 friends give ceil(2.3) = 3 pages, and no friends give 0.
            return Mathf.CeilToInt(_filteredFriends.Count / (float)FRIENDS_ON_PAGE);
        }
    }

    public List<FacebookUser> FilteredFriendsList
    {
        get
        {
            return _filteredFriends;
        }
    }

    public bool NeedToLoad()
    {
        return _friends.Count == 0;
    }

    internal void ClearModel()
    {
        // Clearing both lists and then resetting the filter leaves the view pointing at the
        // now-empty friends list.
        _friends.Clear();
        _filteredFriends.Clear();
        FilterString = null;
    }

    public bool IsSelectedFriends()
    {
        // Checks only the filtered view, so a selected friend hidden by the filter is not counted.
        for (int i = 0; i < _filteredFriends.Count; i++)
        {
            if (_filteredFriends[i].IsSelectedForInvite == true)
            {
                return true;
            }
        }
        return false;
    }

    public void ClearSelectedFriends()
    {
        // Resets the filter first, then clears the invite flag on every friend.
        FilterString = null;

        for (int i = 0; i < _friends.Count; i++)
        {
            if (_friends[i].IsSelectedForInvite == true)
            {
                _friends[i].IsSelectedForInvite = false;
            }
        }
    }

    public void ClearSelectedForMPFriends()
    {
        // Clears multiplayer flags on all friends but leaves the current filter in place.
        for (int i = 0; i < _friends.Count; i++)
        {
            if (_friends[i].IsSelectedForMultiplayer == true)
            {
                _friends[i].IsSelectedForMultiplayer = false;
            }
        }
    }
}
