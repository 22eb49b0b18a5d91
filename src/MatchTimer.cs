/*
 * Produces per-second timer texts and TimeSpan values through signals, using coroutines on a
 * shared RoutineRunner. There are three modes: counting down to a UTC end time as
 * hours:minutes:seconds, counting down a live match as minutes:seconds, and counting up from an
 * offset. Each Start method calls StopTimer first, so at most one of this instance's coroutines
 * runs. StopTimer also sends an empty text and a zero span so listeners clear their display.
 */
using System;
using System.Collections;
using strange.extensions.signal.impl;
using UnityEngine;

public class MatchTimer : IUpdatableMatchTimer
{
    private const string MATCH_TIME_UNAVAILABLE = "Break";

    /// <summary>
    /// These are the handles of the running coroutines, kept only so StopTimer can stop them. They
    /// are not reset to null after stopping.
    /// </summary>
    private Coroutine _countDownCoroutine;
    private Coroutine _countUpCoroutine;
    private Coroutine _countDownCoroutineForLive;

    internal Signal<string> TimerEvent = new Signal<string>();
    internal Signal<TimeSpan> TimerInTimeSpanEvent = new Signal<TimeSpan>();
    internal Signal EmptyTimerSignal = new Signal();

	public void StopTimer()
	{
		if (_countDownCoroutine != null)
			seldania.main.app.RoutineRunner.Instance.StopCoroutine(_countDownCoroutine);

		if (_countUpCoroutine != null)
			seldania.main.app.RoutineRunner.Instance.StopCoroutine(_countUpCoroutine);

        if (_countDownCoroutineForLive != null)
            seldania.main.app.RoutineRunner.Instance.StopCoroutine(_countDownCoroutineForLive);

        // This is sent even when nothing was running, so every Start call briefly clears the
        // display before the first tick.
        TimerEvent.Dispatch(string.Empty);
        TimerInTimeSpanEvent.Dispatch(TimeSpan.Zero);
    }

	public void StartCountDownTimer(DateTime endTime)
	{
		StopTimer();

		_countDownCoroutine = seldania.main.app.RoutineRunner.Instance.StartCoroutine(StartCountDownCoroutine(endTime));
	}

	public void StartCountDownTimerForLive(DateTime time)
	{
		StopTimer();

        this._countDownCoroutineForLive = seldania.main.app.RoutineRunner.Instance.StartCoroutine(StartCountDownCoroutineForLive(time));
	}

	public void StartCountUpTimer(TimeSpan timeFrom)
	{
		StopTimer();

		this._countUpCoroutine = seldania.main.app.RoutineRunner.Instance.StartCoroutine(StartCountUpCoroutine(timeFrom));
	}
	
	IEnumerator StartCountUpCoroutine(TimeSpan countingFrom)
	{
	    string _timerLive = string.Empty;
		while (true)
		{
		    // Hours are folded into minutes and days are not counted. For example, 1h05m30s shows
		    // "65:30".
		    int min = countingFrom.Hours*60 + countingFrom.Minutes;
		    _timerLive = min.ToString("00") + ":" + countingFrom.Seconds.ToString("00");

		    TimerEvent.Dispatch(_timerLive);
		    TimerInTimeSpanEvent.Dispatch(countingFrom);
		    // The counter adds exactly one second per loop, however long the yield actually takes.
		    countingFrom = countingFrom.Add(TimeSpan.FromSeconds(1));

		    yield return new WaitForSeconds(1);
		}
	}

    IEnumerator StartCountDownCoroutineForLive(DateTime endMatchTime)
    {
        var spanToEnd = endMatchTime - DateTime.UtcNow;
        // If the end time has already passed, the loop is skipped and the delay text is sent at
        // once. Here exactly zero still shows one "00:00" tick, because the test is strictly less
        // than zero.
        bool wasEndedMatch = spanToEnd < TimeSpan.Zero;
        string _timerLive = string.Empty;

        while (!wasEndedMatch)
        {
            int min = spanToEnd.Hours * 60 + spanToEnd.Minutes;
            _timerLive = min.ToString("00") + ":" + spanToEnd.Seconds.ToString("00");

            TimerEvent.Dispatch(_timerLive);
            TimerInTimeSpanEvent.Dispatch(spanToEnd);
            spanToEnd = spanToEnd.Subtract(TimeSpan.FromSeconds(1));
            wasEndedMatch = spanToEnd < TimeSpan.Zero;
            yield return new WaitForSeconds(1);
        }
        // The final text comes from the localization key, not from a computed time.
        TimerEvent.Dispatch(Localization.Get("Timer_Delay"));
    }

    IEnumerator StartCountDownCoroutine(DateTime endTime)
    {
        var spanToEnd = endTime - DateTime.UtcNow;
        // An end time equal to now or earlier skips the loop and goes straight to the zero
        // display.
        bool timeIsOver = spanToEnd <= TimeSpan.Zero;

        string _timer = string.Empty;

        while (!timeIsOver)
        {
            // Days are folded into hours. For example, 1 day 2h 3m 4s gives 26, shown as
            // "26:03:04".
            int daysInHours = 24 * spanToEnd.Days + spanToEnd.Hours;
            _timer = daysInHours.ToString("00") + ":" + spanToEnd.Minutes.ToString("00") + ":" + spanToEnd.Seconds.ToString("00");
            TimerEvent.Dispatch(_timer);
            TimerInTimeSpanEvent.Dispatch(spanToEnd);
            spanToEnd = spanToEnd.Subtract(TimeSpan.FromSeconds(1));
            timeIsOver = spanToEnd < TimeSpan.Zero;
            yield return new WaitForSeconds(1);
        }

        // The countdown always ends on this zero text and a zero span.
        _timer = "00:00:00";
        TimerEvent.Dispatch(_timer);
        TimerInTimeSpanEvent.Dispatch(TimeSpan.Zero);
    }

	/// <summary>
	/// This sends only the minutes:seconds text, with no TimeSpan event, and does not stop a
	/// running coroutine.
	/// </summary>
	public void SetTimeForStoppedMatch(TimeSpan time)
	{
        string timerValue = string.Empty;

        int min = time.Hours * 60 + time.Minutes;
        timerValue = min.ToString("00") + ":" + time.Seconds.ToString("00");

        TimerEvent.Dispatch(timerValue);
    }

	public void SetTimeUnavailable()
	{
		// StopTimer first sends an empty text, then this text replaces it.
		StopTimer();
		
		TimerEvent.Dispatch(MATCH_TIME_UNAVAILABLE);
	}

    public void SetEmptyTimer()
    {
        StopTimer();

        // Listeners get a separate no-argument signal instead of a text value.
        EmptyTimerSignal.Dispatch();
    }
}
