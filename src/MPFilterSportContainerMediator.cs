using System.Collections.Generic;
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// The multiplayer sport bar: made known to the filter model, which fills it; a tapped sport
/// becomes the active one (and the rooms reload).
/// </summary>
public class MPFilterSportContainerMediator : Mediator
{
    public List<MPFilterSportItemView> sportViews = new List<MPFilterSportItemView>();

    [Inject]
    public MPFilterModel MPFilterModel { get; set; }

    [Inject]
    public MPFilterDestroySportsSignal MPFilterDestroySportsSignal { get; set; }

    [Inject]
    public MPFilterSportOnClickSignal MPFilterSportOnClickSignal { get; set; }

    public override void OnRegister()
    {
        MPFilterModel.SportContainer = this;
        MPFilterDestroySportsSignal.AddListener(DestroySports);
        MPFilterSportOnClickSignal.AddListener(SelectSport);
    }

    public override void OnRemove()
    {
        MPFilterDestroySportsSignal.RemoveListener(DestroySports);
        MPFilterSportOnClickSignal.RemoveListener(SelectSport);
    }

    public void RepositionSportFilter()
    {
        GetComponent<UIGrid>().Reposition();
    }

    private void DestroySports()
    {
        NGUITools.DestroyChildren(transform);
        sportViews.Clear();
    }

    private void SelectSport(MPFilterSportItemView item)
    {
        MPFilterModel.ActiveSport = item.SportName;
    }
}
