using strange.extensions.mediation.impl;
/// <summary>
/// Class for interactive with Splash Screen View
/// </summary>
public class SplashScreenMediator : Mediator
{
    #region Properties (3)

    [Inject]
    public SplashScreenView View
    {
        get;
        set;
    }
    [Inject]
    public Assets.Scripts.IOC.Signal.LoadingStatusChangedSignal LoadingStatusChangedSignal
    {
        get;
        set;
    }

    [Inject]
    public ApplicationModel AppModel
    {
        get;
        set;
    }

    #endregion Properties

    #region Methods (2)

    public override void OnRegister()
    {
        // Init must run before either listener is added, because ChangeStatus writes to the label
        // and slider that Init looks up.
        View.Init();
        DisableMultitouch();
        PreventDeviceFromSleep();
        
        View.ViewSplashScreenIsLoaded.AddListener(SplashScreenIsLoaded);
        LoadingStatusChangedSignal.AddListener(ChangeStatus);
    }

    public override void OnRemove()
    {
        // Listeners added in OnRegister are removed here so a destroyed mediator is not called by
        // the shared loading signal.
        View.ViewSplashScreenIsLoaded.RemoveListener(SplashScreenIsLoaded);
        LoadingStatusChangedSignal.RemoveListener(ChangeStatus);
    }

    #endregion Methods

    #region Private Methods (4) 

    /// <summary>
    /// Method for listening Splash Screen Is Loaded Signal
    /// </summary>
    private void SplashScreenIsLoaded(bool status)
    {
        // Copies the flag raised by the view when its fade-out ends; the view only ever dispatches
        // true.
        AppModel.IsSplashScreenLoaded = status;
    }

    /// <summary>
    /// Method for listening Change Status Signal
    /// </summary>
    /// <param name="status">message for label</param>
    /// <param name="progress">progress of loading</param>
    private void ChangeStatus(string status, float progress)
    {
        // Progress can keep arriving after the view has faded out and deactivated itself, so
        // updates are dropped once it is inactive instead of starting coroutines on a disabled
        // object.
        if (View.isActiveAndEnabled)
        {
            View.ChangeStatus(status, progress);            
        }
    }

    /// <summary>
    /// Method for disabling multi-touch
    /// </summary>
    private void DisableMultitouch()
    {
        AppModel.SetMultiTouchEnabled(false);
    }

    /// <summary>
    /// Method gor disabling device from screensaver while application is loading
    /// </summary>
    private void PreventDeviceFromSleep()
    {
        AppModel.PreventDeviceFromSleep();
    }

    #endregion Private Methods
}
