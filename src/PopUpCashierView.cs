/*
 * Shows the cashier popup on one of two tabs and rebuilds a row for each credit pack every time a
 * tab is opened. Init must run first, because it finds the Packs container and wires the close and
 * tab buttons. GetGameInfo stores the two pack lists, and Open builds its rows from whatever is
 * stored when it runs. Each row's buy button dispatches the injected purchase signal with that
 * pack's serial and store ids.
 */
using System.Collections.Generic;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// The cashier: the packs of coins or of golden balls, each with a buy button.
/// </summary>
public class PopUpCashierView : View
{
    /// <summary>
    /// Asks for the packs (GetGameInfo answers).
    /// </summary>
    public Signal UpdateGameInfo = new Signal();
    /// <summary>
    /// Dispatched once the rows of the opened tab are built, even when that tab has no packs.
    /// </summary>
    public Signal CreditsShowed = new Signal();

    [Inject]
    public PurchaseItemSignal PurchaseItemSignal { get; set; }

    private List<CreditPackModel> _coinPacks;
    private List<CreditPackModel> _goldenBallPacks;
    private Transform _packs;

    public void Init()
    {
        _packs = transform.FindChild("Packs");
        EventDelegate.Set(transform.FindChild("CashierClose").GetComponent<UIButton>().onClick, ClosePopUp);
        EventDelegate.Set(transform.FindChild("CoinsTab").GetComponent<UIButton>().onClick, OpenPopupOnCoins);
        EventDelegate.Set(transform.FindChild("GoldenBallsTab").GetComponent<UIButton>().onClick, OpenPopupOnGoldeBalls);
    }

    public void GetGameInfo(List<CreditPackModel> coinPacks, List<CreditPackModel> goldenBallPacks)
    {
        _coinPacks = coinPacks;
        _goldenBallPacks = goldenBallPacks;
    }

    public void OpenPopupOnCoins()
    {
        Open(true);
    }

    public void OpenPopupOnGoldeBalls()
    {
        Open(false);
    }

    public void ClosePopUp()
    {
        gameObject.SetActive(false);
    }

    private void Open(bool coins)
    {
        gameObject.SetActive(true);
        // Dispatched before the lists are read, so a listener that answers at once through
        // GetGameInfo fills the tab with fresh packs; otherwise the lists stored earlier are used.
        UpdateGameInfo.Dispatch();
        // The old rows are removed first, so switching tabs never stacks both lists.
        NGUITools.DestroyChildren(_packs);
        // A null list for the chosen tab leaves the tab empty instead of throwing.
        foreach (var pack in (coins ? _coinPacks : _goldenBallPacks) ?? new List<CreditPackModel>())
        {
            var item = NGUITools.AddChild(_packs.gameObject, Resources.Load<GameObject>("Cashier/PackItem"));
            item.name = "Pack" + pack.PackSerial;
            item.transform.FindChild("PackName").GetComponent<UILabel>().text = pack.PackName;
            item.transform.FindChild("Amount").GetComponent<UILabel>().text = pack.CreditAmount.ToString();
            item.transform.FindChild("Cost").GetComponent<UILabel>().text = pack.RMCost.ToString();
            // The values are read into locals now, so a click sends what the pack held when its
            // row was built.
            var serial = pack.PackSerial;
            var googleId = pack.GoogleId;
            var appleId = pack.AppleId;
            // The button is found by "Buy" plus the serial, so serial 3 looks for a child named
            // "Buy3".
            EventDelegate.Set(item.transform.FindChild("Buy" + pack.PackSerial).GetComponent<UIButton>().onClick, () => PurchaseItemSignal.Dispatch(serial, googleId, appleId));
        }
        CreditsShowed.Dispatch();
    }
}
