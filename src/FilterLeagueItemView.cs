using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// One item of the league filter bar; its tap selects it.
/// </summary>
public class FilterLeagueItemView : View
{
    [Inject]
    public FilterLeagueOnClickSignal FilterLeagueOnClickSignal { get; set; }

    public LeagueModel League { get; private set; }

    public void Init(LeagueModel league)
    {
        League = league;
        name = league.LeagueName;
        GetComponentInChildren<UILabel>().text = league.LeagueName;
        EventDelegate.Set(GetComponent<UIButton>().onClick, () => FilterLeagueOnClickSignal.Dispatch(this));
    }
}
