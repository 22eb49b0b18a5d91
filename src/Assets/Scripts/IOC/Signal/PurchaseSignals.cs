using System;
using strange.extensions.signal.impl;
using Assets.Scripts.View;

namespace Assets.Scripts.IOC.Signal
{
    /// <summary>
    /// Listeners receive an int and then two strings; swapping the strings compiles without error.
    /// </summary>
    public class PurchaseItemSignal : strange.extensions.signal.impl.Signal<int, string, string>
    {

    }


    /// <summary>
    /// This signal fired then player complete purchase and we need to update player after thatpurchase.
    /// </summary>
    public class UpdatePlayerAfterPurchaseSignal : strange.extensions.signal.impl.Signal<object>
    {

    }

    /// <summary>
    /// The payload is untyped object, so listeners must cast it; the BonusTypeEnum comes second.
    /// </summary>
    public class UpdatePlayerAfterAwardCurrencySignal : Signal<System.Object, BonusTypeEnum>
    {

    }

}
