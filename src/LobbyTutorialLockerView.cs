/*
 * Panel with a single RealWorldBetting button. A press raises internalRpButtonSignal for the
 * mediator and then hides the panel until ShowView turns it back on.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class LobbyTutorialLockerView : View
{
    private UIButton rpButton;

    internal strange.extensions.signal.impl.Signal internalRpButtonSignal = new strange.extensions.signal.impl.Signal();

    internal void Init()
    {
        rpButton = transform.FindChild("RealWorldBetting").GetComponent<UIButton>();

        // EventDelegate.Set replaces any existing onClick delegates, so running Init twice does
        // not stack handlers.
        EventDelegate.Set(rpButton.onClick, OnRPButton);
    }

    private void OnRPButton()
    {
        internalRpButtonSignal.Dispatch();
        HideView();
    }

    internal void HideView()
    {
        gameObject.SetActive(false);
    }

    internal void ShowView()
    {
        gameObject.SetActive(true);
    }
}
