using strange.extensions.mediation.impl;

/// <summary>
/// Makes the popup view known to the popup model.
/// </summary>
public class PopUpInfoContainerMediator : Mediator
{
    [Inject]
    public PopUpInfoContainerView View { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    public override void OnRegister()
    {
        PopUpInfoModel.View = View;
    }
}
