/*
 * Builds the room-creation panel from named child objects and turns its button taps into three
 * signals for a mediator. Init finds the match list and binds the side, room-type and create
 * buttons, then hides the panel until Show is called. Sport items are spawned from a resource
 * prefab under the Sports child, and a one-line label sums up the current choice.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// The new room's screen: its sports, the matches to choose from, the side to join on, public or
/// private, and the create button.
/// </summary>
public class CreateRoomView : View
{
    public Signal<SelectedOddSideEnum> SideSignal = new Signal<SelectedOddSideEnum>();
    public Signal<RoomTypeEnum> RoomTypeSignal = new Signal<RoomTypeEnum>();
    public Signal CreateSignal = new Signal();

    public RoomMatchesView Matches { get; private set; }

    public void Init()
    {
        Matches = transform.FindChild("Matches").GetComponent<RoomMatchesView>();
        foreach (var side in new[] { SelectedOddSideEnum.Home, SelectedOddSideEnum.Draw, SelectedOddSideEnum.Away })
        {
            var chosen = side;
            // Button names are "CreateRoom" plus the enum name, for example CreateRoomHome or
            // CreateRoomAway; a missing child makes GetComponent throw.
            EventDelegate.Set(transform.FindChild("CreateRoom" + side).GetComponent<UIButton>().onClick, () => SideSignal.Dispatch(chosen));
        }
        foreach (var type in new[] { RoomTypeEnum.Public, RoomTypeEnum.Private })
        {
            var chosen = type;
            EventDelegate.Set(transform.FindChild("CreateRoom" + type).GetComponent<UIButton>().onClick, () => RoomTypeSignal.Dispatch(chosen));
        }
        EventDelegate.Set(transform.FindChild("SendCreateRoomButton").GetComponent<UIButton>().onClick, CreateSignal.Dispatch);
        // The panel starts inactive; the mediator's Show activates it.
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ClearSports()
    {
        NGUITools.DestroyChildren(transform.FindChild("Sports"));
    }

    public CreateRoomSportItemView AddSport(SportModel sport)
    {
        var item = NGUITools.AddChild(transform.FindChild("Sports").gameObject, Resources.Load<GameObject>("CreateRoom/SportItem")).GetComponent<CreateRoomSportItemView>();
        item.Init(sport);
        return item;
    }

    /// <summary>
    /// The choices made so far: match, side and room type.
    /// </summary>
    public void ShowChoice(MatchModel match, SelectedOddSideEnum side, RoomTypeEnum roomType)
    {
        // With no match chosen, the label reads, for example, "-, Home, Public".
        transform.FindChild("Choice").GetComponent<UILabel>().text = (match == null ? "-" : match.MatchName) + ", " + side + ", " + roomType;
    }
}
