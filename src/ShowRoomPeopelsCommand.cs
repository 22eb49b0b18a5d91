/*
 * Refreshes the room people panel. It returns every better container to the pool and clears the
 * list. It then shows the panel with the selected room's draw setting and the chosen bet side.
 * Finally it takes up to nine containers from the pool, one for every two betters, and repositions
 * the list.
 */
using System;
using Assets.Scripts.IOC.Signal;
using UnityEngine;
using Random = System.Random;
using Strategies.ClientCommunication;
using strange.extensions.command.impl;
using strange.extensions.pool.api;

public class ShowRoomPeopelsCommand : Command
{
    private const int MAX_CONTAINERS = 9;

    [Inject]
    public RoomDetailesModel RoomDetailesModel { get; set; }

    [Inject(PoolConstants.ROOM_PEOPELS)]
    public IPool<GameObject> pool { get; set; }

    public override void Execute()
    {
        ClearRoomPeopelsView();
        ShowRoomPeopelsView();
        CreateRoomPeopels();
    }

    private void ClearRoomPeopelsView()
    {
        // clear bettersView
        foreach (var betterView in RoomDetailesModel.RoomPeopelsView.BetterContainers)
        {
            // Each view is returned to the pool, told to exit, unparented and deactivated. The
            // list is cleared only after the loop, so the iteration itself is not disturbed.
            pool.ReturnInstance(betterView.GameObject);
            betterView.ExitView();
            betterView.Transform.parent = null;
            betterView.GameObject.SetActive(false);
        }
        RoomDetailesModel.RoomPeopelsView.BetterContainers.Clear();
    }

    private void ShowRoomPeopelsView()
    {
        RoomDetailesModel.RoomPeopelsView.ShowView();
        RoomDetailesModel.RoomPeopelsView.SetActiveDraw(RoomDetailesModel.SelectedRoomModel.RoomMatch.IsActiveDraw);
        RoomDetailesModel.RoomPeopelsView.SetActiveBetsSide(RoomDetailesModel.SelectedBetSide);
    }

    private void CreateRoomPeopels()
    {
        // Two betters share one container, rounded up: 5 betters give ceil(2.5) = 3. The float
        // cast matters because integer division would give 2.
        int BettersNumbers = Mathf.CeilToInt((float)RoomDetailesModel.Betters.Count / 2);

        // Receives the uncapped container count minus one; for example, 25 betters give 13
        // containers, so it receives 12 even though only 9 are built.
        RoomDetailesModel.RoomPeopelsView.SetMaxContainers(BettersNumbers - 1);

        // The number of containers actually built is capped at MAX_CONTAINERS: 25 betters give 13,
        // which is capped to 9.
        int countContainers = BettersNumbers > MAX_CONTAINERS ? MAX_CONTAINERS : BettersNumbers;

        for (var i = 0; i < countContainers; i++)
        {
            GameObject item = pool.GetInstance();
            BettersView betterView = item.GetComponent<BettersView>();
            // Containers are named by their index, from BettersContainer_0 upward.
            betterView.Init("BettersContainer_" + i);
            betterView.Transform.parent = RoomDetailesModel.RoomPeopelsView.UsersListTransform;
            betterView.Transform.localScale = Vector3.one;
            betterView.GameObject.SetActive(true);

            RoomDetailesModel.RoomPeopelsView.BetterContainers.Add(betterView);
        }

        RoomDetailesModel.RoomPeopelsView.Reposition();
    }
}
