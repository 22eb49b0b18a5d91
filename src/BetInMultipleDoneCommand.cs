/*
 * Runs after a multiple bet is placed. It counts the bet and logs an analytics event on the first,
 * fifth and tenth. It then binds carousel match views to the player's bets of the carousel's
 * current type and dispatches bet view locks for their matches. Finally it dispatches signals to
 * animate odds, refresh the green button's text and status, and hide the loader.
 */
using System;
using System.Linq;
using Assets.Scripts.IOC.Signal;
using strange.extensions.command.impl;
using UnityEngine;

public class BetInMultipleDoneCommand : Command
{
    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public UpdateOddsAnimationFirstTimeSignal UpdateOddsAnimationFirstTimeSignal { get; set; }

    [Inject]
    public ChangeGreenButtonTextSignal ChangeGreenButtonTextSignal { get; set; }

    [Inject]
    public HideUILoaderSignal HideUiLoaderSignal { get; set; }

    [Inject]
    public UpdateGreenButtonStatusSignal UpdateGreenButtonStatusSignal { get; set; }

    [Inject]
    public SendGALogEventSignal SendGALogEventSignal { get; set; }

    [Inject]
    public ApplicationModel AppModel { get; set; }

    [Inject]
    public LockBetViewSignal LockBetViewSignal { get; set; }

    public override void Execute()
    {
        int countMultipleBets = AppModel.GetAndUpdateCountMultipleBets();
        // Only the exact counts 10, 5 and 1 log an event; a count of 7, for example, logs nothing.
        if (countMultipleBets == 10 ) SendGALogEventSignal.Dispatch("User Acquisition Funnel", "First_10_Multibet", AnalyticConstants.EVENT_ID);
        else if (countMultipleBets == 5) SendGALogEventSignal.Dispatch("User Acquisition Funnel", "First_5_Multibet", AnalyticConstants.EVENT_ID);
        else if (countMultipleBets == 1) SendGALogEventSignal.Dispatch("User Acquisition Funnel", "First_Multibet", AnalyticConstants.EVENT_ID);

        AssignViewsToBets();
        ShowOddsAnimationForMatch();
        UpdateGreenButtonState();
        HideLoader();
    }

    private void AssignViewsToBets()
    {
        foreach (var bet in PlayerInfoModel.Bets)
        {
            // Bets whose match type differs from the carousel type are skipped entirely and get no
            // view or lock.
            if (bet.MatchObj.MatchType != CarouselModel.CarouselType)
                continue;
            if (bet.MatchView == null)
            {
                // Location numbers are 1-based: ScreenNumber 2 and ScreenIndex 3 pick
                // Screens[1].Containers[2]. A bet that already has a view keeps it, so only bets
                // without one are looked up.
                bet.MatchView = CarouselModel.Screens[bet.Location.ScreenNumber - 1].Containers[bet.Location.ScreenIndex - 1].MatchView;
                bet.MatchView.BetID = bet.Reciept;
            }
            ShowDetailedInfoInMatchCircle(bet.MatchView);
        }
    }

    private void ShowDetailedInfoInMatchCircle(MatchItemView matchView)
    {
        // Matches not in FilterModel.CurrentMatches get no lock dispatch at all.
        var matchModel = FilterModel.CurrentMatches.FirstOrDefault(match => match.MatchId == matchView.MatchId);
        if (matchModel != null)
        {
            TimeSpan delay = new TimeSpan(0, 0, 10);
            LockBetViewSignal.Dispatch(matchView.BetID, TimeSpan.Zero, delay);

            // delta is the time left until 10 seconds before the match date. For example, a match
            // 5 minutes away gives 4 min 50 s, so a second dispatch is made with that delta. If
            // the match is under 10 seconds away or already started, only the first dispatch is
            // sent.
            var delta = matchModel.MatchDate - DateTime.Now.ToUniversalTime() - delay;
            if (delta > TimeSpan.Zero)
                LockBetViewSignal.Dispatch(matchView.BetID, delta, delay);
            
        }
    }

    private void ShowOddsAnimationForMatch()
    {
        UpdateOddsAnimationFirstTimeSignal.Dispatch();
    }

    private void UpdateGreenButtonState()
    {
        ChangeGreenButtonTextSignal.Dispatch();
        UpdateGreenButtonStatusSignal.Dispatch();
    }

    private void HideLoader()
    {
        HideUiLoaderSignal.Dispatch();
    }
}
