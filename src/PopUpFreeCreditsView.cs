/*
 * Shows the free-credits popup: it finds its child widgets by name, turns button clicks into
 * signals for the mediator, and writes the sale pack's amount and prices. The quick-bonus fill is
 * driven by a coroutine that empties the sprite as the ready time nears. The free-coins button
 * either collects the bonus when it is ready or asks for the timer. Showing and closing the popup
 * register and remove a back-button action and dispatch the open and close signals.
 */
using System;
using System.Collections;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

public class PopUpFreeCreditsView : View
{
    public Signal PopUpOpened = new Signal();
    public Signal PopUpClosed = new Signal();
    public Signal GetFreeCoins = new Signal();
    public Signal AdcolonyOnClick = new Signal();
    public Signal TapJoyOnClick = new Signal();
    public Signal BuyOnClick = new Signal();
    /// <summary>
    /// Carries the bonus time stored by the last StartUpdatingTimeForGetting50Coins call. This is
    /// the default DateTime if no timer has run.
    /// </summary>
    internal Signal<DateTime> ShowTimerForBonus = new Signal<DateTime>();

    private UIButton _freeCoinsButton;
    private UIButton _adcolonyButton;
    private UIButton _tapJoyButton;
    private UIButton _closeButton;
    private UIButton _buyButton;

    private UISprite _freeCoinsFillingTimer;
    private UISprite _currencyIcon;

    private UILabel _amountLabel;
    private UILabel _wasLabel;
    private UILabel _priceLabel;

    /// <summary>
    /// Set when the timer passes the bonus time, or when the mediator marks the bonus ready.
    /// Cleared on collect, so a second tap cannot collect twice.
    /// </summary>
    private bool _IsReachedTimeFor50Coins;

    private DateTime _bonusTime;

    /// <summary>
    /// Must run before any other method. If a child name is missing, GetComponent is called on null
    /// and the lookup throws.
    /// </summary>
    public void Init()
    {
        _closeButton = transform.FindChild("CloseButton").GetComponent<UIButton>();
        var container = transform.FindChild("FreeCreditsContainer");
        var freeCoins = container.FindChild("FreeCoins");
        _freeCoinsButton = freeCoins.FindChild("btnFreeCoins").GetComponent<UIButton>();
        _freeCoinsFillingTimer = freeCoins.FindChild("FillingTimer").GetComponent<UISprite>();
        _adcolonyButton = container.FindChild("Adcolony").GetComponent<UIButton>();
        _tapJoyButton = container.FindChild("Tapjoy").GetComponent<UIButton>();
        _buyButton = container.FindChild("OnlyBtn").GetComponent<UIButton>();
        Transform saleItem = container.Find("SaleItem");
        _currencyIcon = saleItem.Find("Сurrency").GetComponent<UISprite>();
        _amountLabel = saleItem.Find("CoinsAmountLabel").GetComponent<UILabel>();
        _wasLabel = saleItem.Find("WasLabel").GetComponent<UILabel>();
        _priceLabel = _buyButton.transform.Find("PriceLabel").GetComponent<UILabel>();
        // Only the free-coins button goes through local logic first. Adcolony, Tapjoy and Buy
        // dispatch their signals directly.
        EventDelegate.Add(_closeButton.onClick, ClosePopup);
        EventDelegate.Add(_freeCoinsButton.onClick, FreeCoinsOnClick);
        EventDelegate.Add(_adcolonyButton.onClick, AdcolonyOnClick.Dispatch);
        EventDelegate.Add(_tapJoyButton.onClick, TapJoyOnClick.Dispatch);
        EventDelegate.Add(_buyButton.onClick, BuyOnClick.Dispatch);
    }

    /// <summary>
    /// Any type other than Coins is labelled as tickets. The prices are added after "$" in default
    /// decimal formatting.
    /// </summary>
    internal void SetupSaleItem(CreditPackType type, int amount, decimal oldPrice, decimal price)
    {
        string content;
        if (type == CreditPackType.Coins)
        {
            content = Localization.Get("PopUp_Free_Coins_Word_Coins");
        }
        else
        {
            content = Localization.Get("PopUp_Cashier_Tickets");
        }
        
        _amountLabel.text = amount + " " + content;
        _wasLabel.text = Localization.Get("PopUp_Free_Coins_Was_Price") + " $" + oldPrice;
        _priceLabel.text = Localization.Get("PopUp_Free_Coins_Buy_Button") + " $" + price;
    }

    private void BackAction()
    {
        ClosePopup();
    }

    /// <summary>
    /// The back action is registered so the device back key closes the popup. PopUpOpened is sent
    /// after activation, so the mediator updates an active object.
    /// </summary>
    public void ShowPopup()
    {
        BackButtonController.Instance.AddBackAction(BackAction, null);
        gameObject.SetActive(true);
        PopUpOpened.Dispatch();
    }

    /// <summary>
    /// PopUpClosed goes out before deactivation. The sound also plays on the first hide called from
    /// OnRegister.
    /// </summary>
    public void ClosePopup()
    {
        BackButtonController.Instance.RemoveBackAction(BackAction);
        SoundManagerView.PlayGeneric();
        PopUpClosed.Dispatch();
        gameObject.SetActive(false);
    }

    public void StartUpdatingTimeForGetting50Coins(DateTime quickBonusTime, DateTime lastBonusTime)
    {
        _bonusTime = quickBonusTime;
        // Stops any running timer or Scale50Coins animation, so only one coroutine drives the fill
        // sprite.
        StopAllCoroutines();
        StartCoroutine(UpdadingTimeForGetting50Coins(quickBonusTime, lastBonusTime));
    }

    /// <summary>
    /// The fill is the remaining ticks divided by the full span, checked once per frame. For
    /// example, with a 3600 s span and 900 s left, the fill is 0.25, falling toward 0. If the bonus
    /// time has already passed, the loop is skipped and the bonus is ready at once.
    /// </summary>
    private IEnumerator UpdadingTimeForGetting50Coins(DateTime quickBonusTime, DateTime lastBonusTime)
    {
        _IsReachedTimeFor50Coins = false;
        var currentTime = DateTime.Now.ToUniversalTime();
        var fullTimeFor50Coins = quickBonusTime.Ticks - lastBonusTime.Ticks;
        var wasReachedDailyBonusTime = quickBonusTime.CompareTo(currentTime) < 0;
        while (!wasReachedDailyBonusTime)
        {
            currentTime = DateTime.Now.ToUniversalTime();
            wasReachedDailyBonusTime = quickBonusTime.CompareTo(currentTime) < 0;
            var ticksToDailyBonus = quickBonusTime.Ticks - currentTime.Ticks;
            var progress = ((double) ticksToDailyBonus/(double) fullTimeFor50Coins);
            Set50CoinsProgress(progress);
            yield return null;
        }
        Set50CoinsReadyForUsing();

    }

    private void Set50CoinsProgress(double progress)
    {
        _freeCoinsFillingTimer.fillAmount = (float)progress;
    }

    public void Set50CoinsReadyForUsing()
    {
        _IsReachedTimeFor50Coins = true;
        Set50CoinsProgress(0);
    }

    /// <summary>
    /// When the bonus is ready, the sprite is filled to 1 and the timer stopped before dispatching,
    /// and a new timer comes only from the mediator. When it is not ready, the tap only asks for
    /// the timer display.
    /// </summary>
    private void FreeCoinsOnClick()
    {
        if (_IsReachedTimeFor50Coins)
        {
            SoundManagerView.PlayGeneric();
            _IsReachedTimeFor50Coins = false;
            Set50CoinsProgress(1);
            StopAllCoroutines();
            // With a duration of 0 the loop is skipped, and the parent is set straight to scale
            // (1,1,1).
            StartCoroutine(Scale50Coins(1f, 0f));
            GetFreeCoins.Dispatch();
        }
        else
        {
            ShowTimerForBonus.Dispatch(_bonusTime);
        }
    }

    /// <summary>
    /// Scales the button's parent by interpolating from its current scale. Time does not advance
    /// while the button is held pressed, so the animation pauses until release.
    /// </summary>
    private IEnumerator Scale50Coins(float scale, float duration)
    {
        var freeCoinsTransform = _freeCoinsButton.transform.parent;
        var startScale = freeCoinsTransform.localScale;
        var endScale = new Vector3(scale, scale, 1);

        var time = 0f;
        while (time < duration)
        {
            if (_freeCoinsButton.state != UIButtonColor.State.Pressed)
            {
                var interpolation = time/duration;
                var newScale = Vector3.Lerp(startScale, endScale, interpolation);
                freeCoinsTransform.localScale = newScale;
                time += Time.deltaTime;
            }
            yield return null;
        }
        freeCoinsTransform.localScale = endScale;
    }
}
