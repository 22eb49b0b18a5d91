using strange.extensions.mediation.impl;

/// <summary>
/// The green button of a carousel screen.
/// </summary>
public class GreenButtonView : View
{
    public CarouselScreenView Screen { get; set; }

    public UIButton Button
    {
        get { return GetComponent<UIButton>(); }
    }

    public UILabel Label
    {
        get { return GetComponentInChildren<UILabel>(); }
    }
}
