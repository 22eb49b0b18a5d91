/*
 * Shows message boxes and unlock countdowns through one MessageBoxView. A message brings its own
 * button action, while an unlock time becomes the time left from now and is shown with no action.
 */
using System;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Shows the game's message boxes, and how long until something locked unlocks.
/// </summary>
public class MessageBoxMediator : Mediator
{
    [Inject]
    public MessageBoxView View { get; set; }

    [Inject]
    public ShowMessageBoxSignal ShowMessageBoxSignal { get; set; }

    [Inject]
    public ShowTimerForUnlock ShowTimerForUnlock { get; set; }

    public override void OnRegister()
    {
        View.Init();
        ShowMessageBoxSignal.AddListener(ShowMessage);
        ShowTimerForUnlock.AddListener(ShowTimer);
    }

    public override void OnRemove()
    {
        ShowMessageBoxSignal.RemoveListener(ShowMessage);
        ShowTimerForUnlock.RemoveListener(ShowTimer);
    }

    private void ShowMessage(MessageBoxInfo info)
    {
        View.Show(info.Message, info.ButtonCallBack);
    }

    private void ShowTimer(DateTime unlockTime)
    {
        // Hours are taken in total so spans over a day don't wrap: 26.5 hours left shows 26:30:00.
        // An unlock time already past gives negative numbers.
        var left = unlockTime - DateTime.UtcNow;
        View.Show(string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds), null);
    }
}
