using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// A match the new room can be on; its tap chooses it.
/// </summary>
public class CreateRoomMatchItemView : View
{
    [Inject]
    public CreateRoomMatchOnClickSignal CreateRoomMatchOnClickSignal { get; set; }

    public MatchModel Match { get; private set; }

    public void Init(MatchModel match)
    {
        Match = match;
        name = "RoomMatch" + match.MatchId;
        GetComponentInChildren<UILabel>().text = match.MatchName;
        EventDelegate.Set(GetComponent<UIButton>().onClick, () => CreateRoomMatchOnClickSignal.Dispatch(this));
    }
}
