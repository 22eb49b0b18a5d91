/*
 * Runs a one-shot countdown on the shared RoutineRunner and calls a callback when it expires. The
 * timeout is 30 seconds unless another is given, and StopCountingTimeout cancels the countdown.
 */
using System.Collections;
using UnityEngine;
using seldania.main.app;

public class TimeOutForLoader
{
    private float _timeout;

    private IEnumerator coroutine;

    private System.Action _endOfCoroutineAction;

    public bool isTimerRunning { get; private set; }

    public TimeOutForLoader()
    {
        _timeout = 30;
    }

    public TimeOutForLoader(float timeout)
    {
        _timeout = timeout;
    }

    public void StartCountingTimeout(System.Action endOfCoroutineAction)
    {
        // A countdown still running is stopped first, so it cannot end the new one early.
        if (coroutine != null)
        {
            StopCountingTimeout();
        }
        _endOfCoroutineAction = endOfCoroutineAction;
        coroutine = TimerCoroutine();
        RoutineRunner.Instance.StartCoroutine(coroutine);
    }

    IEnumerator TimerCoroutine()
    {
        this.isTimerRunning = true;
        float timer = 0f;

        // The loop adds scaled frame time, so it ends on the first frame where the total exceeds
        // _timeout. A time scale of zero halts it.
        while (timer <= _timeout)
        {
            yield return null;
            timer += Time.deltaTime;
        }

        // State is cleared before the callback runs, so isTimerRunning is false inside the
        // callback and the callback can start a new countdown.
        StopCountingTimeout();

        if (_endOfCoroutineAction != null)
        {
            _endOfCoroutineAction.Invoke();
        }
    }

    public void StopCountingTimeout()
    {
        RoutineRunner.Instance.StopCoroutine(coroutine);
        this.isTimerRunning = false;
        coroutine = null;
    }
}
