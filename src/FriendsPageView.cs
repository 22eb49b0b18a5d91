using System.Collections.Generic;
using System.Linq;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// A page of the friends list: ten friend items.
/// </summary>
public class FriendsPageView : View
{
    public int PageNumber = -1;

    public List<InviteFriendItemView> ListFriends { get; private set; }

    public GameObject GameObject
    {
        get { return gameObject; }
    }

    public Transform Transform
    {
        get { return transform; }
    }

    public void Init(string pageName)
    {
        name = pageName;
        PageNumber = -1;
        ListFriends = Enumerable.Range(0, FaceBookModel.FRIENDS_ON_PAGE).Select(i => transform.FindChild("Friend" + i).GetComponent<InviteFriendItemView>()).ToList();
    }

    /// <summary>Hides every item until the page is filled again.</summary>
    public void DeactivateView()
    {
        foreach (var friend in ListFriends)
        {
            friend.Clear();
        }
    }
}
