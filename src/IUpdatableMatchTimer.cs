using System;

/// <summary>
/// Something that shows a match clock; SetMatchTimerCommand picks the mode.
/// </summary>
public interface IUpdatableMatchTimer
{
    void SetTimeForStoppedMatch(TimeSpan time);
    void SetTimeUnavailable();
    void StartCountDownTimer(DateTime endTime);
    void SetEmptyTimer();
    void StartCountUpTimer(TimeSpan timeFrom);
    void StartCountDownTimerForLive(DateTime time);
}
