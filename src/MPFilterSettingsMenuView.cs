using strange.extensions.mediation.impl;

/// <summary>
/// The multiplayer status buttons: live rooms, all rooms, or more filters (the countries of the
/// active sport).
/// </summary>
public class MPFilterSettingsMenuView : View
{
    [Inject]
    public MPFilterModel MPFilterModel { get; set; }

    protected override void Awake()
    {
        base.Awake();
        MPFilterModel.FilterSettingsMenu = this;
        EventDelegate.Set(transform.FindChild("MPStatusLive").GetComponent<UIButton>().onClick, () => ShowStatus(GetMatchesByFilterMatchStatusEnum.Live));
        EventDelegate.Set(transform.FindChild("MPStatusAll").GetComponent<UIButton>().onClick, () => ShowStatus(GetMatchesByFilterMatchStatusEnum.All));
        EventDelegate.Set(transform.FindChild("MPStatusMore").GetComponent<UIButton>().onClick, MPFilterModel.CreateCountries);
    }

    private void ShowStatus(GetMatchesByFilterMatchStatusEnum status)
    {
        MPFilterModel.ChangeMatchStatusFilter(status);
        MPFilterModel.LoadRooms();
    }
}
