/*
 * Connects the lobby tutorial locker panel to the rest of the app. LobbyTutorialLockerSignal shows
 * the panel. The panel's real-world button switches the carousel to RealWorld and asks for the
 * carousel scene.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

public class LobbyTutorialLockerMediator : Mediator
{
    [Inject]
    public LobbyTutorialLockerView View { get; set; }

    [Inject]
    public CarouselModel CarouselModel { get; set; }

    [Inject]
    public ShowCarouselSceneSignal ShowCarouselSceneSignal { get; set; }

    [Inject]
    public LobbyTutorialLockerSignal LobbyTutorialLockerSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();

        View.internalRpButtonSignal.AddListener(OnRPButton);
        LobbyTutorialLockerSignal.AddListener(View.ShowView);
    }

    public override void OnRemove()
    {
        View.internalRpButtonSignal.RemoveListener(OnRPButton);
        LobbyTutorialLockerSignal.RemoveListener(View.ShowView);
    }

    /// <summary>
    /// CarouselModel and NoMSGFT are set before the dispatch, so the carousel scene handlers
    /// already see CarouselType as RealWorld when they run.
    /// </summary>
    private void OnRPButton()
    {
        CarouselModel.CarouselType = MatchTypeEnum.RealWorld;

        FilterCreateMatchCommand.NoMSGFT = false;
        ShowCarouselSceneSignal.Dispatch(MatchTypeEnum.RealWorld);
    }
}
