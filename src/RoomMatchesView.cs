using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The matches a new room can be on.
/// </summary>
public class RoomMatchesView : View
{
    public void Clear()
    {
        NGUITools.DestroyChildren(transform);
    }

    public CreateRoomMatchItemView AddMatch(MatchModel match)
    {
        var item = NGUITools.AddChild(gameObject, Resources.Load<GameObject>("CreateRoom/MatchItem")).GetComponent<CreateRoomMatchItemView>();
        item.Init(match);
        return item;
    }
}
