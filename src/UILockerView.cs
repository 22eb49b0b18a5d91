/*
 * Runs a full-screen locker whose parts Init finds by child name, so Init must run before any
 * other method, since each one uses the fields it fills. Both ShowMessage forms and ShowLoader
 * activate the root object and switch between the Message and Loader children, while HideView only
 * deactivates the root and leaves the children as they were. Every button press ends in
 * InternalSignal. A yes or no press first runs the action stored by the last two-button
 * ShowMessage.
 */
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// Full-screen locker: a message with one button, a message with two buttons, or a loader. Showing
/// any of them activates the locker; HideView deactivates it.
/// </summary>
public class UILockerView : View
{
    /// <summary>
    /// Fires when the message's button is pressed, and after a two-button message runs its action.
    /// </summary>
    public Signal InternalSignal = new Signal();

    private GameObject _message;
    private UILabel _messageLabel;
    private UIButton _button;
    private UILabel _buttonLabel;
    private UIButton _yesButton;
    private UIButton _noButton;
    private GameObject _loader;
    private UILabel _loaderLabel;

    /// <summary>
    /// These stay set until the next two-button ShowMessage replaces them; a one-button message or
    /// the loader leaves them as they were.
    /// </summary>
    private Action _yesAction;
    private Action _noAction;

    public void Init()
    {
        _message = transform.FindChild("Message").gameObject;
        _messageLabel = _message.transform.FindChild("Text").GetComponent<UILabel>();
        _button = _message.transform.FindChild("LockerButton").GetComponent<UIButton>();
        _buttonLabel = _button.GetComponentInChildren<UILabel>();
        _yesButton = _message.transform.FindChild("LockerYesButton").GetComponent<UIButton>();
        _noButton = _message.transform.FindChild("LockerNoButton").GetComponent<UIButton>();
        _loader = transform.FindChild("Loader").gameObject;
        _loaderLabel = _loader.GetComponentInChildren<UILabel>();

        EventDelegate.Set(_button.onClick, InternalSignal.Dispatch);
        // The lambdas read the action fields at click time, so they run whatever ShowMessage
        // stored later, not what was set when Init ran.
        EventDelegate.Set(_yesButton.onClick, () => Answer(_yesAction));
        EventDelegate.Set(_noButton.onClick, () => Answer(_noAction));
    }

    public void ShowMessage(string msg, string buttonText)
    {
        Show(msg, true);
        _buttonLabel.text = buttonText;
    }

    public void ShowMessage(string msg, string yesText, string noText, Action yes, Action no)
    {
        Show(msg, false);
        _yesAction = yes;
        _noAction = no;
        _yesButton.GetComponentInChildren<UILabel>().text = yesText;
        _noButton.GetComponentInChildren<UILabel>().text = noText;
    }

    public void ActivateButton(bool active)
    {
        // Only the single button is affected; the yes and no buttons stay enabled.
        _button.isEnabled = active;
    }

    public void ChangeButtonText(string text)
    {
        _buttonLabel.text = text;
    }

    public void HideView()
    {
        gameObject.SetActive(false);
    }

    public void ShowLoader(string text)
    {
        gameObject.SetActive(true);
        _message.SetActive(false);
        _loader.SetActive(true);
        _loaderLabel.text = text;
    }

    private void Show(string msg, bool oneButton)
    {
        gameObject.SetActive(true);
        _loader.SetActive(false);
        _message.SetActive(true);
        _messageLabel.text = msg;
        // Exactly one button set shows: either the single button or the yes and no pair.
        _button.gameObject.SetActive(oneButton);
        _yesButton.gameObject.SetActive(!oneButton);
        _noButton.gameObject.SetActive(!oneButton);
    }

    private void Answer(Action action)
    {
        // A null action is skipped, but the signal below still fires.
        if (action != null)
        {
            action();
        }
        InternalSignal.Dispatch();
    }
}
