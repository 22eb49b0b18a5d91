using strange.extensions.mediation.impl;

/// <summary>
/// A bet-type row of the bet-in page; its tap selects that bet type.
/// </summary>
public class BetInTypeItemView : View
{
    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    public OddModel OddModel { get; private set; }

    public void Init()
    {
        EventDelegate.Set(GetComponent<UIButton>().onClick, () => PopUpInfoModel.View.BetIn.SelectedBetTypeSignal.Dispatch(OddModel.OddName));
    }

    public void SetOddModel(OddModel oddModel)
    {
        OddModel = oddModel;
        name = oddModel.OddName;
        GetComponentInChildren<UILabel>().text = oddModel.OddName;
    }
}
