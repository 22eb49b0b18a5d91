using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The multiplayer league bar: made known to the filter model; a tapped league becomes the
/// active one (and the rooms reload).
/// </summary>
public class MPFilterLeagueContainerMediator : Mediator
{
    [Inject]
    public MPFilterModel MPFilterModel { get; set; }

    [Inject]
    public MPFilterDestroyLeagueSignal MPFilterDestroyLeagueSignal { get; set; }

    [Inject]
    public MPFilterLeagueOnClickSignal MPFilterLeagueOnClickSignal { get; set; }

    public override void OnRegister()
    {
        MPFilterModel.LeagueContainer = this;
        MPFilterDestroyLeagueSignal.AddListener(DestroyLeagues);
        MPFilterLeagueOnClickSignal.AddListener(SelectLeague);
    }

    public override void OnRemove()
    {
        MPFilterDestroyLeagueSignal.RemoveListener(DestroyLeagues);
        MPFilterLeagueOnClickSignal.RemoveListener(SelectLeague);
    }

    /// <summary>
    /// An item for that league; its tap selects it.
    /// </summary>
    public void AddLeague(string leagueName)
    {
        var item = NGUITools.AddChild(gameObject, Resources.Load<GameObject>("FilterMenu/FilterLeagueItem"));
        item.name = "MP" + leagueName;
        item.GetComponentInChildren<UILabel>().text = leagueName;
        EventDelegate.Set(item.GetComponent<UIButton>().onClick, () => MPFilterLeagueOnClickSignal.Dispatch(leagueName));
    }

    private void DestroyLeagues()
    {
        NGUITools.DestroyChildren(transform);
    }

    private void SelectLeague(string leagueName)
    {
        MPFilterModel.ActiveLeague = leagueName;
    }
}
