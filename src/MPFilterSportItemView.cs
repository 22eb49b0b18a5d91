using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// One item of the multiplayer sport bar; its tap selects that sport.
/// </summary>
public class MPFilterSportItemView : View
{
    [Inject]
    public MPFilterSportOnClickSignal MPFilterSportOnClickSignal { get; set; }

    public string SportName { get; private set; }

    public void Init()
    {
        EventDelegate.Set(GetComponent<UIButton>().onClick, () => MPFilterSportOnClickSignal.Dispatch(this));
    }

    public void SetSport(string sportName, string spriteName)
    {
        SportName = sportName;
        name = "MP" + sportName;
        GetComponentInChildren<UILabel>().text = sportName;
        GetComponent<UISprite>().spriteName = spriteName;
    }
}
