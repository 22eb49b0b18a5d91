/*
 * Connects the multiplayer tutorial locker panel. MPTutorialLockerSignal shows it, and its
 * create-room button logs an analytics event and opens the bet size pop-up.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

public class MPTutorialLockerMediator : Mediator
{
    [Inject]
    public MPTutorialLockerView View { get; set; }

    [Inject]
    public MPTutorialLockerSignal MPTutorialLockerSignal { get; set; }

    [Inject]
    public SendGALogEventSignal SendGALogEventSignal { get; set; }

    [Inject]
    public ShowPopUpBetSizeSignal ShowPopUpBetSizeSignal { get; set; }

    public override void OnRegister()
    {
        View.Init();

        View.InternalCreateButtonSignal.AddListener(OnCreateButton);
        MPTutorialLockerSignal.AddListener(View.ShowView);
	}

	public override void OnRemove()
	{
        MPTutorialLockerSignal.RemoveListener(View.ShowView);
	    View.InternalCreateButtonSignal.RemoveListener(OnCreateButton);
	}

    /// <summary>
    /// The analytics event goes out before the pop-up signal, with category "Daily Performance" and
    /// action "MP_BetSize". The view hides the panel only after this handler returns.
    /// </summary>
    private void OnCreateButton()
    {
        SendGALogEventSignal.Dispatch("Daily Performance", "MP_BetSize", AnalyticConstants.EVENT_ID);
        ShowPopUpBetSizeSignal.Dispatch();
    }
}
