using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// A sport of the new room's screen; its tap shows that sport's matches.
/// </summary>
public class CreateRoomSportItemView : View
{
    [Inject]
    public SelectRoomSportSignal SelectRoomSportSignal { get; set; }

    public SportModel Sport { get; private set; }

    public void Init(SportModel sport)
    {
        Sport = sport;
        name = "CreateRoom" + sport.SportName;
        GetComponentInChildren<UILabel>().text = sport.SportName;
        EventDelegate.Set(GetComponent<UIButton>().onClick, () => SelectRoomSportSignal.Dispatch(this));
    }
}
