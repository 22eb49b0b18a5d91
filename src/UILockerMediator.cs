/*
 * Full-screen locker that blocks the UI with a loader or a message pop-up, and reloads the current
 * scene after a long background pause. Each show signal records a UILockerState and sets the
 * static isLockerOpen flag. The view's button then runs UILockerAction, which acts on that stored
 * state. HideView clears the flag and is reached from the hide-loader signal, the
 * connection-success signal or the button.
 */
using System;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// Text and callbacks for the two-button message. The two actions are handed to the view unchanged.
/// </summary>
public class UIMessageInfo
{
    public string Message;
    public string YesButtonMessage;
    public string NoButtonMessage;
    public Action YesButtonAction;
    public Action NoButtonAction;
}

public class UILockerMediator : Mediator
{
    /// <summary>
    /// Static, so code outside this mediator can check whether the locker covers the screen. Every
    /// show path sets it, and only HideView clears it, and only while the object is active.
    /// </summary>
    public static bool isLockerOpen = false;
    /// <summary>
    /// Five minutes. Only a pause strictly longer than this reloads the scene.
    /// </summary>
    private readonly TimeSpan TIME_OUT = new TimeSpan(0, 5, 0);


    private DateTime _startPause;
    private TimeSpan _downtime;
    private bool _paused;
    private UILockerState _state;

    [Inject]
    public UILockerView View { get; set; }

    [Inject]
    public ShowUIMessageSignal ShowUIMessageSignal { get; set; }

    [Inject]
    public ShowUIMessageWithTwoButtonsSignal ShowUIMessageWithTwoButtonsSignal { get; set; }

    [Inject]
    public ConnectionSuccessfulSignal ConnectionSuccessfulSignal { get; set; }

    [Inject]
    public HideUILoaderSignal HideUiLoaderSignal { get; set; }

    [Inject]
    public ConnectToServerSignal ConnectToServerSignal { get; set; }

    [Inject]
    public ApplicationPausedSignal ApplicationPausedSignal { get; set; }

    [Inject]
    public ShowUILoaderSignal ShowLoaderSignal { get; set; }

    [Inject]
    public ApplicationModel AppModel { get; set; }

    [Inject]
    public ServerAzure ServerAzure { get; set; }

    [Inject]
    public LogInLogOutHandlerSignal LogInLogOutHandlerSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();
        // After Init wires up the view, the locker starts hidden.
        gameObject.SetActive(false);

        View.InternalSignal.AddListener(UILockerAction);
        HideUiLoaderSignal.AddListener(HideView);
        ApplicationPausedSignal.AddListener(ApplicationPaused);
        ShowLoaderSignal.AddListener(ShowLoader);
        ShowUIMessageSignal.AddListener(ShowUIMessage);
        ConnectionSuccessfulSignal.AddListener(HideView);
        ShowUIMessageWithTwoButtonsSignal.AddListener(ShowUIMessageWithTwoButtons);
    }

    public override void OnRemove()
    {
        View.InternalSignal.RemoveListener(UILockerAction);
        HideUiLoaderSignal.RemoveListener(HideView);
        ApplicationPausedSignal.RemoveListener(ApplicationPaused);
        ShowLoaderSignal.RemoveListener(ShowLoader);
        ShowUIMessageSignal.RemoveListener(ShowUIMessage);
        ConnectionSuccessfulSignal.RemoveListener(HideView);
        ShowUIMessageWithTwoButtonsSignal.RemoveListener(ShowUIMessageWithTwoButtons);
    }

    /// <summary>
    /// A pause stores its start time, and the resume measures how long it lasted: 6 minutes causes
    /// a reload and 2 minutes does not. A resume with no recorded pause sets the downtime to
    /// exactly TIME_OUT, which fails the strict comparison in ResumeApp.
    /// </summary>
    private void ApplicationPaused(bool paused)
    {
        if (paused)
        {
            _paused = true;
            _startPause = DateTime.Now;
        }
        else
        {
            _downtime = (_paused) ? DateTime.Now - _startPause : TIME_OUT;
            _paused = false;
        }

        ResumeApp();
    }

    private void ResumeApp()
    {
        if (_downtime > TIME_OUT)
        {
            // The loader goes up first so the screen stays covered while Clean runs and
            // Application.LoadLevelAsync reloads the currently loaded level.
            ShowLoader("ResumeApp");
            MultipleCallbacksHandlerView.Instance.Clean();

            Application.LoadLevelAsync(Application.loadedLevel);
        }
    }

    private void ShowUIMessageWithTwoButtons(UILockerState state, UIMessageInfo messageInfo)
    {
        _state = state;
        View.ShowMessage(messageInfo.Message, messageInfo.YesButtonMessage, messageInfo.NoButtonMessage, messageInfo.YesButtonAction, messageInfo.NoButtonAction);
        isLockerOpen = true;
    }

    private void ShowUIMessage(string message, UILockerState state)
    {
        // _state is kept so that a later button press in UILockerAction knows what to do. The
        // Active state labels the button Connect, and every other state labels it Close.
        _state = state;

        View.ActivateButton(true);

        string buttonText = (state == UILockerState.Active) ? Localization.Get("PopUp_General_Connect_Button") : Localization.Get("PopUp_General_Close_Button");

        View.ShowMessage(message, buttonText);
        isLockerOpen = true;
    }

    private void HideView()
    {
        // Only an active locker is hidden, so isLockerOpen stays unchanged when the object is
        // already inactive.
        if (gameObject.activeInHierarchy)
        {
            View.HideView();
            isLockerOpen = false;
        }
    }

    private void UILockerAction()
    {
        // States not handled here leave the locker open and do nothing.
        switch (_state)
        {
            case UILockerState.Informative:
                HideView();
                break;

            case UILockerState.Active:
                // The button is disabled and relabelled while connecting. The locker stays up
                // until ConnectionSuccessfulSignal or HideUiLoaderSignal calls HideView.
                View.ActivateButton(false);
                View.ChangeButtonText(Localization.Get("PopUp_General_Connecting_Button"));
                ConnectToServerSignal.Dispatch();
                break;

            case UILockerState.FbLogout:
                LogInLogOutHandlerSignal.Dispatch("logout_as_fb");
                HideView();
                break;
        }
    }

    private void ShowLoader(string text)
    {
        // The view always gets an empty string here, whatever text the caller passed.
        View.ShowLoader(string.Empty);
        isLockerOpen = true;
    }
}
