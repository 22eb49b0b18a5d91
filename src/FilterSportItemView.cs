using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// One item of the sport filter bar; its tap selects it.
/// </summary>
public class FilterSportItemView : View
{
    [Inject]
    public FilterSportOnClickSignal FilterSportOnClickSignal { get; set; }

    public SportModel Sport { get; private set; }

    public void Init(SportModel sport)
    {
        Sport = sport;
        name = sport.SportName;
        GetComponentInChildren<UILabel>().text = sport.SportName;
        EventDelegate.Set(GetComponent<UIButton>().onClick, () => FilterSportOnClickSignal.Dispatch(this));
    }
}
