/*
 * Ties one match item to global signals. Every instance hears the same broadcasts, so each handler
 * first compares the match id, bet id or view with its own and ignores the rest. OnClick either
 * clones the item onto the carousel or, once the item sits in a container, opens the info popup.
 * The popup opens in bet-in or bet-out mode depending on whether the player still holds its bet.
 * Removal unsubscribes everything and stops the view's timer.
 */
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// A match item's behaviour: its tap puts it on the carousel or opens the match popup; it follows the match's updates, odds
/// and clock, the lock of its bet, and is destroyed with its bet.
/// </summary>
public class MatchItemMediator : Mediator
{
    [Inject]
    public MatchItemView View { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public PopUpInfoOpenSignal PopUpInfoOpenSignal { get; set; }

    [Inject]
    public UpdateMatchSignal UpdateMatchSignal { get; set; }

    [Inject]
    public MatchOddsUpdatedSignal MatchOddsUpdatedSignal { get; set; }

    [Inject]
    public SetMatchTimerCommandSignal SetMatchTimerCommandSignal { get; set; }

    [Inject]
    public UpdateOddsAnimationFirstTimeSignal UpdateOddsAnimationFirstTimeSignal { get; set; }

    [Inject]
    public UpdateOddsAnimationOnCarouselSignal UpdateOddsAnimationOnCarouselSignal { get; set; }

    [Inject]
    public LockBetViewSignal LockBetViewSignal { get; set; }

    [Inject]
    public DestroyMatchItemViewSignal DestroyMatchItemViewSignal { get; set; }

    [Inject]
    public CloneMatchItemViewSignal CloneMatchItemViewSignal { get; set; }

    public override void OnRegister()
    {
        View.timer.TimerEvent.AddListener(View.SetTime);
        UpdateMatchSignal.AddListener(UpdateMatch);
        MatchOddsUpdatedSignal.AddListener(UpdateOdds);
        UpdateOddsAnimationFirstTimeSignal.AddListener(ShowProgress);
        UpdateOddsAnimationOnCarouselSignal.AddListener(UpdateProgress);
        LockBetViewSignal.AddListener(LockBet);
        DestroyMatchItemViewSignal.AddListener(DestroyView);
    }

    public override void OnRemove()
    {
        View.timer.TimerEvent.RemoveListener(View.SetTime);
        View.timer.StopTimer();
        UpdateMatchSignal.RemoveListener(UpdateMatch);
        MatchOddsUpdatedSignal.RemoveListener(UpdateOdds);
        UpdateOddsAnimationFirstTimeSignal.RemoveListener(ShowProgress);
        UpdateOddsAnimationOnCarouselSignal.RemoveListener(UpdateProgress);
        LockBetViewSignal.RemoveListener(LockBet);
        DestroyMatchItemViewSignal.RemoveListener(DestroyView);
    }

    /// <summary>
    /// A match of the list goes onto the carousel first; one on the carousel opens its popup.
    /// </summary>
    public void OnClick()
    {
        // A null Container marks an item of the match list: it goes to the clone signal and no
        // popup opens.
        if (View.Container == null)
        {
            CloneMatchItemViewSignal.Dispatch(View);
            return;
        }
        var bet = Bet;
        PopUpInfoOpenSignal.Dispatch(View.Match, View, bet == null ? PopUpInfoBetState.BetIn : PopUpInfoBetState.BetOut, bet);
    }

    private BetModel Bet
    {
        // Looked up afresh on each read, so once a settled bet leaves PlayerInfoModel.Bets this is
        // null and OnClick opens the popup in BetIn mode.
        get { return string.IsNullOrEmpty(View.BetID) ? null : PlayerInfoModel.Bets.FirstOrDefault(b => b.Reciept == View.BetID); }
    }

    private void UpdateMatch(MatchModel match)
    {
        // Every match item receives this signal, so only the one showing this match redraws its
        // score and has its timer set again.
        if (match.MatchId != View.MatchId)
        {
            return;
        }
        View.ShowScore();
        SetMatchTimerCommandSignal.Dispatch(View.timer, View.Match);
    }

    private void UpdateOdds(int matchId, OddModel odd)
    {
        if (matchId == View.MatchId)
        {
            View.ShowOdds();
        }
    }

    private void UpdateProgress(int matchId, OddModel odd)
    {
        if (matchId == View.MatchId)
        {
            ShowProgress();
        }
    }

    /// <summary>
    /// For a placed bet: its placed odds against the current odds of its side.
    /// </summary>
    private void ShowProgress()
    {
        var bet = Bet;
        // Only the live odd of the same type and subtype as the bet counts; with no bet or no such
        // odd, the ring stays as it was.
        var odd = bet == null ? null : View.Match.LiveOdds.FirstOrDefault(o => o.OddType == bet.OddType && o.OddSubType == bet.OddSubType);
        if (odd == null)
        {
            return;
        }
        // BetOutModel compares the bet's placed odd with the current odd for its side; the percent
        // it yields drives the ring, e.g. -20 fills (50 - 20) / 100 = 30% of it.
        var betOut = new BetOutModel { PlacedOdd = bet.TransactionOdd, OddSide = bet.OddSide };
        betOut.UpdateCurrentOdd(odd);
        View.ShowProgress(betOut.ToPercentAfterUpdated);
    }

    private void LockBet(string betId, TimeSpan startAfter, TimeSpan duration)
    {
        if (betId == View.BetID)
        {
            StartCoroutine(Lock(startAfter, duration));
        }
    }

    private IEnumerator Lock(TimeSpan startAfter, TimeSpan duration)
    {
        // The lock begins after startAfter and lifts after duration; a second lock signal for the
        // same bet starts another coroutine running alongside this one.
        yield return new WaitForSeconds((float)startAfter.TotalSeconds);
        View.IsLocked = true;
        yield return new WaitForSeconds((float)duration.TotalSeconds);
        View.IsLocked = false;
    }

    private void DestroyView(MatchItemView view)
    {
        if (view != View)
        {
            return;
        }
        // The container's reference is cleared first, so it no longer points at the item destroyed
        // next.
        if (View.Container != null && View.Container.MatchView == View)
        {
            View.Container.MatchView = null;
        }
        Destroy(gameObject);
    }
}
