/*
 * Takes an item from the bet-in-type pool and parents it under the popup's bet type container. It
 * resets the item's local transform and activates it. It then initialises the item's view, binds
 * the injected odd to it and appends the view to the popup's bet-in list.
 */
using System;
using Assets.Scripts.IOC.Signal;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.pool.api;

using Random = System.Random;

public class AddOddToBetContainerCommand : Command
{
    [Inject]
    public OddModel NewOdd { get; set; }

    [Inject(PoolConstants.POPUP_INFO_BET_IN_TYPE)]
    public IPool<GameObject> pool { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    public override void Execute()
    {
        GameObject item = GetItemFromPool();
        BetInTypeItemView view = item.GetComponent<BetInTypeItemView>();
        view.Init();
        view.SetOddModel(NewOdd);
        PopUpInfoModel.View.BetIn.BetTypes.Add(view);
    }

    private GameObject GetItemFromPool()
    {
        var itemFromPool = pool.GetInstance();
        var transform = itemFromPool.transform;
        // The parent is set before the local position, rotation and scale are reset, so those
        // values are relative to the container rather than to wherever the pooled object last sat.
        transform.parent = PopUpInfoModel.BetTypeContainer;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        itemFromPool.SetActive(true);
        return itemFromPool;
    }
}
