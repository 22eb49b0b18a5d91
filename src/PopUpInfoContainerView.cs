using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

/// <summary>
/// The match info popup: its pages ("0_BetIn", "1_BetOut") are centred one at a time, over the
/// match's stats; its close button closes it.
/// </summary>
public class PopUpInfoContainerView : View
{
    public UICenterOnChild _centerOnChild;
    public BetInContainerView BetIn;
    public BetOutContainerView BetOut;
    public TapjoyItem tapjoyItemBetIn;
    public UIScrollView InfoScroll;
    public HeadToHeadContainerView HeadToHead;

    public Signal CloseSignal = new Signal();

    public void Init()
    {
        var pages = transform.FindChild("Pages");
        _centerOnChild = pages.GetComponent<UICenterOnChild>();
        BetIn = pages.FindChild("0_BetIn").GetComponent<BetInContainerView>();
        BetOut = pages.FindChild("1_BetOut").GetComponent<BetOutContainerView>();
        tapjoyItemBetIn = transform.FindChild("TapjoyItem").GetComponent<TapjoyItem>();
        InfoScroll = transform.FindChild("Info").GetComponent<UIScrollView>();
        HeadToHead = InfoScroll.transform.FindChild("HeadToHead").GetComponent<HeadToHeadContainerView>();
        EventDelegate.Set(transform.FindChild("PopUpClose").GetComponent<UIButton>().onClick, CloseSignal.Dispatch);
    }

    /// <summary>
    /// Opens on the page of that state.
    /// </summary>
    public void Show(PopUpInfoBetState state)
    {
        gameObject.SetActive(true);
        _centerOnChild.CenterOn(state == PopUpInfoBetState.BetOut ? BetOut.transform : BetIn.transform);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void HeadToHeadSetActive(bool state)
    {
        HeadToHead.gameObject.SetActive(state);
    }
}
