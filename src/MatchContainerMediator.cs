using strange.extensions.mediation.impl;

/// <summary>
/// Makes the match list known to the filter model, which fills it with match items.
/// </summary>
public class MatchContainerMediator : Mediator
{
    [Inject]
    public MatchContainerView View { get; set; }

    [Inject]
    public FilterModel FilterModel { get; set; }

    public override void OnRegister()
    {
        FilterModel.MatchContainer = this;
    }

    public MatchItemView AddMatch(MatchModel match)
    {
        return MatchItemView.Create(gameObject, match);
    }

    public void Clear()
    {
        NGUITools.DestroyChildren(transform);
    }
}
