using strange.extensions.mediation.impl;

/// <summary>
/// The match info popup, whose pages ("0_BetIn", "1_BetOut") are centred one at a time.
/// </summary>
public class PopUpInfoContainerView : View
{
    public UICenterOnChild _centerOnChild;

    protected override void Awake()
    {
        _centerOnChild = transform.FindChild("Pages").GetComponent<UICenterOnChild>();
        base.Awake();
    }
}
