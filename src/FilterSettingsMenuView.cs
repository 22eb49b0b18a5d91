using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// The carousel's filter menu: the sport, country and league bars, the status buttons, the match
/// list and its "no matches" message, each made known to the filter model.
/// </summary>
public class FilterSettingsMenuView : View
{
    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public ReloadCarouselMatchesSignal ReloadCarouselMatchesSignal { get; set; }

    protected override void Awake()
    {
        base.Awake();
        FilterModel.FilterSettingsMenu = this;
        FilterModel.SportContainer = transform.FindChild("Sports").GetComponent<FilterSportContainerView>();
        FilterModel.CountryContainer = transform.FindChild("Countries").GetComponent<FilterCountryContainerView>();
        FilterModel.LeagueContainer = transform.FindChild("Leagues").GetComponent<FilterLeagueContainerView>();
        FilterModel.NoMatchesMessage = transform.FindChild("NoMatches").GetComponent<NoMatchesMessageView>();
        transform.FindChild("Matches").GetComponent<MatchContainerView>();
        EventDelegate.Set(transform.FindChild("StatusAll").GetComponent<UIButton>().onClick, () => ShowStatus(GetMatchesByFilterMatchStatusEnum.All));
        EventDelegate.Set(transform.FindChild("StatusLive").GetComponent<UIButton>().onClick, () => ShowStatus(GetMatchesByFilterMatchStatusEnum.Live));
    }

    private void ShowStatus(GetMatchesByFilterMatchStatusEnum status)
    {
        FilterModel.SetMatchStatus(status);
        ReloadCarouselMatchesSignal.Dispatch();
    }
}
