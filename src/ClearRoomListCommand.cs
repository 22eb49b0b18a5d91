/*
 * Empties the multiplayer room list container by returning every child to its pool. League
 * headers, recognised by "LeagueHeader" in their name, go to the header pool. Room items have
 * their timer stopped first and go to the room item pool.
 */
using System;
using Assets.Scripts.IOC.Signal;
using UnityEngine;
using System.Linq;
using Random = System.Random;
using Strategies.ClientCommunication;
using strange.extensions.command.impl;
using strange.extensions.pool.api;

public class ClearRoomListCommand : Command
{
    [Inject(PoolConstants.MP_ROOM_ITEM)]
    public IPool<GameObject> RoomItemPool { get; set; }

    [Inject(PoolConstants.MP_ROOM_ITEM_LEAGUE_HEADER)]
    public IPool<GameObject> RoomItemLeagueHeaderPool { get; set; }

    [Inject]
    public MPFilterModel FilterModel { get; set; }

    public override void Execute()
    {
        Transform container = FilterModel.RoomListContainer;

        // Always takes child 0 and relies on unparenting it each pass to lower childCount; without
        // the parent = null step the loop would not end.
        while (container.childCount > 0)
        {
            Transform child = container.GetChild(0);
            if (child.name.Contains("LeagueHeader"))
                RoomItemLeagueHeaderPool.ReturnInstance(child.gameObject);
            else
            {
                MPRoomItemView roomView = child.GetComponent<MPRoomItemView>();
                roomView.timer.StopTimer();
                RoomItemPool.ReturnInstance(roomView.GameObject);
            }
            child.transform.parent = null;
            child.gameObject.SetActive(false);
        }
    }
}
