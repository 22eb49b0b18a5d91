/*
 * One box is reused for every message. Init wires OK and hides the box; Show stores the action and
 * text and reveals it; OK hides the box, then runs the action.
 */
using System;
using strange.extensions.mediation.impl;

/// <summary>
/// A message with an OK button that runs the message's action.
/// </summary>
public class MessageBoxView : View
{
    private Action _buttonAction;

    public void Init()
    {
        EventDelegate.Set(transform.FindChild("MessageBoxOk").GetComponent<UIButton>().onClick, Close);
        gameObject.SetActive(false);
    }

    public void Show(string message, Action buttonAction)
    {
        _buttonAction = buttonAction;
        transform.FindChild("MessageBoxText").GetComponent<UILabel>().text = message;
        gameObject.SetActive(true);
    }

    private void Close()
    {
        // The box is hidden before the action runs, so an action that calls Show again leaves the
        // new box open.
        gameObject.SetActive(false);
        if (_buttonAction != null)
        {
            _buttonAction();
        }
    }
}
