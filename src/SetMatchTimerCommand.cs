/*
 * Sets up a match view's timer from the match state. It stamps the match with the current UTC
 * time, then picks one display. A stopped clock shows its remaining time or an unavailable state.
 * A match that is not live counts down to MatchDate. A live match gets an empty, unavailable,
 * count-up or live count-down timer.
 */
using System;
using Helpers;
using strange.extensions.command.impl;

public class SetMatchTimerCommand : Command
{
    [Inject]
    public IUpdatableMatchTimer MatchView { get; set; }

    [Inject]
    public MatchModel MatchModel { get; set; }

    public override void Execute()
    {
        SaveNowTimeAsCurrentForMatch();

        if (MatchModel.ClockStopped)
        {
            SetStopedTimer();
        }
        else
        {
            StartUpdatingTimer();
        }
    }

    private void SaveNowTimeAsCurrentForMatch()
    {
        // GeneratedTime is the reference moment for the remaining-time arithmetic in
        // StartLiveTimer.
        MatchModel.GeneratedTime = DateTime.UtcNow;
    }

    private void SetStopedTimer()
    {
        if (MatchModel.IsAvailableRemainingTime)
        {
            MatchView.SetTimeForStoppedMatch(MatchModel.RemainingTimeInPeriod.ToTimeSpan());
        }
        else
        {
            MatchView.SetTimeUnavailable();
        }
    }

    private void StartUpdatingTimer()
    {
        if (MatchModel.IsLive)
        {
            StartLiveTimer();
        }
        else
        {
            MatchView.StartCountDownTimer(MatchModel.MatchDate);
        }
    }

    private void StartLiveTimer()
    {
        // Baseball is checked first, so it gets an empty timer even when remaining time is
        // available.
        if (MatchModel.IsBaseball)
        {
            MatchView.SetEmptyTimer();
        }
        else if (!MatchModel.IsAvailableRemainingTime)
        {
            MatchView.SetTimeUnavailable();
        }
        else if (MatchModel.IsSoccer)
        {
            // Soccer counts up from the time elapsed since GeneratedTime plus
            // RemainingTimeInPeriod; for example, 1 s elapsed and 35:00 gives 35:01. GeneratedTime
            // was just set in Execute, so the elapsed part is near zero here.
            TimeSpan delta = (DateTime.UtcNow - MatchModel.GeneratedTime).Add(MatchModel.RemainingTimeInPeriod.ToTimeSpan());
            MatchView.StartCountUpTimer(delta);
        }
        else
        {
            TimeSpan remainingTime = MatchModel.RemainingTimeInPeriod.ToTimeSpan();
            // Other live sports count down to an absolute end time, GeneratedTime plus the
            // remaining time; for example, 12:00:00 UTC plus 8 minutes gives 12:08:00.
            DateTime time = MatchModel.GeneratedTime + remainingTime;
            MatchView.StartCountDownTimerForLive(time);
        }
    }
}
