/*
 * Drives the bet-in page through child objects found by fixed names. Init must run first: it
 * caches the scroll, slider, bet button and the "Command" holder of the three side buttons, which
 * every other method relies on. Taps and slider moves leave as signals for a listener to act on,
 * and the listener writes results back through the setters (odds, stake, to-win, betters, lock).
 * Bet-type rows come from a pool and are tracked in BetTypes until ClearBetInContainer returns
 * them.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.pool.api;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// The popup's bet-in page: a row per bet type, the three sides with their odds, the stake slider,
/// what the stake would win and the bet button.
/// </summary>
public class BetInContainerView : View
{
    /// <summary>
    /// Carries the slider's new value on every change, as wired in Init.
    /// </summary>
    public Signal<float> SliderValueChangedSignal = new Signal<float>();
    public Signal BetInSignal = new Signal();
    public Signal<string> SelectedBetTypeSignal = new Signal<string>();
    public Signal<SelectedOddSideEnum> SelectedOddSideSignal = new Signal<SelectedOddSideEnum>();
    public Signal BetInAnimationComplited = new Signal();
    public Signal HideBetInTypeFTUESignal = new Signal();

    /// <summary>
    /// The rows now shown; ResetPosition picks the first one and ClearBetInContainer empties the
    /// list.
    /// </summary>
    public List<BetInTypeItemView> BetTypes = new List<BetInTypeItemView>();

    /// <summary>
    /// The pool that bet-type rows are handed back to on clear.
    /// </summary>
    [Inject(PoolConstants.POPUP_INFO_BET_IN_TYPE)]
    public IPool<GameObject> BetTypesPool { get; set; }

    public Transform BetTypesContainerTransform { get; private set; }

    public GameObject GameObject
    {
        get { return gameObject; }
    }

    private UIScrollView _scroll;
    private UISlider _slider;
    private UIButton _betButton;
    private Transform _sides;

    public void Init()
    {
        BetTypesContainerTransform = transform.FindChild("BetTypes");
        _scroll = BetTypesContainerTransform.GetComponent<UIScrollView>();
        _slider = transform.FindChild("StakeSlider").GetComponent<UISlider>();
        // NGUI's EventDelegate.Set replaces whatever the list held, so calling Init again does not
        // stack a second dispatch.
        EventDelegate.Set(_slider.onChange, () => SliderValueChangedSignal.Dispatch(_slider.value));
        _betButton = transform.FindChild("BetInButton").GetComponent<UIButton>();
        EventDelegate.Set(_betButton.onClick, BetInSignal.Dispatch);
        _sides = transform.FindChild("Command");
        // Each side gets its own lambda with a fixed enum value, so the dispatched side always
        // matches the tapped button.
        EventDelegate.Set(Side(SelectedOddSideEnum.Home).onClick, () => SelectedOddSideSignal.Dispatch(SelectedOddSideEnum.Home));
        EventDelegate.Set(Side(SelectedOddSideEnum.Draw).onClick, () => SelectedOddSideSignal.Dispatch(SelectedOddSideEnum.Draw));
        EventDelegate.Set(Side(SelectedOddSideEnum.Away).onClick, () => SelectedOddSideSignal.Dispatch(SelectedOddSideEnum.Away));
        // The page opens with betting off, the button disabled and the slider hidden, until a
        // listener turns them on.
        ActiveBetInButton(false);
        SetActiveSlider(false);
    }

    /// <summary>
    /// The button of a side: "BetHome", "BetDraw" or "BetAway".
    /// </summary>
    private UIButton Side(SelectedOddSideEnum side)
    {
        // The enum's ToString gives the member name, so Home looks up "BetHome" under "Command".
        return _sides.FindChild("Bet" + side).GetComponent<UIButton>();
    }

    private UILabel Label(string child)
    {
        return transform.FindChild(child).GetComponent<UILabel>();
    }

    public void SetActiveDragScrollView(bool active)
    {
        _scroll.enabled = active;
    }

    public void ActiveBetInButton(bool active)
    {
        _betButton.isEnabled = active;
    }

    public void SetOdds(double home, double away, double draw)
    {
        // The parameters come in the order home, away, draw, but each value goes to the button of
        // its own side.
        Side(SelectedOddSideEnum.Home).GetComponentInChildren<UILabel>().text = ApplicationModel.GetOdds(home);
        Side(SelectedOddSideEnum.Draw).GetComponentInChildren<UILabel>().text = ApplicationModel.GetOdds(draw);
        Side(SelectedOddSideEnum.Away).GetComponentInChildren<UILabel>().text = ApplicationModel.GetOdds(away);
    }

    public void SetActiveSlider(bool active)
    {
        _slider.gameObject.SetActive(active);
    }

    /// <summary>
    /// No side chosen and no stake, the slider back at its start.
    /// </summary>
    public void SetDefaultState()
    {
        Label("SelectedSide").text = string.Empty;
        // The stake and to-win labels are then written directly, so both show 0 whatever the
        // slider reports.
        _slider.value = 0;
        ChangeStake(0);
        ChangeToWin(0);
    }

    public void ChangeOddSideSprite(SelectedOddSideEnum side)
    {
        Label("SelectedSide").text = side.ToString();
    }

    public void ChangeToWin(float toWin)
    {
        // Unity rounds halves to the even number: 12.5 shows "12" and 13.5 shows "14".
        Label("ToWin").text = Mathf.RoundToInt(toWin).ToString();
    }

    public void ChangeStake(int stake)
    {
        Label("Stake").text = stake.ToString();
    }

    /// <summary>
    /// Selects the first bet type.
    /// </summary>
    public void ResetPosition()
    {
        // With no rows nothing is dispatched, and any earlier selection stands.
        if (BetTypes.Count > 0)
        {
            // Sends the same odd name a tap on the first row sends from BetInTypeItemView.
            SelectedBetTypeSignal.Dispatch(BetTypes[0].OddModel.OddName);
        }
    }

    public void SetActiveDraw(bool active)
    {
        // Hides the Draw button for markets that offer no draw.
        Side(SelectedOddSideEnum.Draw).gameObject.SetActive(active);
    }

    public void SetBetLock(bool locked)
    {
        transform.FindChild("Lock").gameObject.SetActive(locked);
    }

    public void SetBetters(int home, int draw, int away)
    {
        // The order is home, draw, away, unlike SetOdds: 3, 1 and 5 show "3 | 1 | 5".
        Label("Betters").text = home + " | " + draw + " | " + away;
    }

    /// <summary>
    /// Hands every bet-type row back to its pool.
    /// </summary>
    public void ClearBetInContainer()
    {
        // Each row is deactivated before it goes back to the pool, and the list is cleared
        // afterwards so it names no pooled rows.
        foreach (var betType in BetTypes)
        {
            betType.gameObject.SetActive(false);
            BetTypesPool.ReturnInstance(betType.gameObject);
        }
        BetTypes.Clear();
    }

    public void FillShirts(TeamShirtModel home, TeamShirtModel away, string sportName)
    {
        FillShirt(Side(SelectedOddSideEnum.Home).transform, home, sportName);
        FillShirt(Side(SelectedOddSideEnum.Away).transform, away, sportName);
    }

    private static void FillShirt(Transform side, TeamShirtModel shirt, string sportName)
    {
        var sprite = side.FindChild("Shirt").GetComponent<UISprite>();
        // The sport name picks the sprite as "<sport>_shirt"; only the shirt's zone A colour tints
        // it.
        sprite.spriteName = sportName + "_shirt";
        sprite.color = Helpers.ColorConvertor.RGBFromString(shirt.HexZoneA);
    }
}
