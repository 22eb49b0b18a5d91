using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// The cash-out page's button cashes the bet out.
/// </summary>
public class BetOutContainerMediator : Mediator
{
    [Inject]
    public BetOutContainerView View { get; set; }

    [Inject]
    public BetOutSignal BetOutSignal { get; set; }

    public override void OnRegister()
    {
        View.BetOutButtonSignal.AddListener(BetOutSignal.Dispatch);
    }

    public override void OnRemove()
    {
        View.BetOutButtonSignal.RemoveListener(BetOutSignal.Dispatch);
    }
}
