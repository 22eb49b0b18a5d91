/*
 * Holds one match, its bet state and references to the popup's container, tab views, bet type
 * container and match view, plus the PopUpIsOpen and WasTimeOut flags. Nothing here changes any
 * value, so callers set them all.
 */
using UnityEngine;

public class PopUpInfoModel
{   
    public MatchModel Match { get; set; }
    public PopUpInfoBetState BetState { get; set; }
    public PopUpInfoContainerView View { get; set; }

    public HeadToHeadContainerView HeadToHeadView { get; set; }
    public StandingsContainerView StandingsView { get; set; }
    public TeamContainerView TeamContainerView { get; set; }
    public LastGamesContainerView LastGamesView { get; set; }
    public BravestBettersView BravestBettersView { get; set; }
    public Transform BetTypeContainer { get; set; }
    public MatchItemView MatchView { get; set; }

    public bool PopUpIsOpen { get; set; }
    public bool WasTimeOut { get; set; }

}
