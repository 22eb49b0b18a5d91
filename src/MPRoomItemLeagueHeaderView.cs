using strange.extensions.mediation.impl;

/// <summary>
/// The header of a league's rooms in the room list.
/// </summary>
public class MPRoomItemLeagueHeaderView : View
{
    public void SetLeagueHeaderName(string leagueName)
    {
        GetComponentInChildren<UILabel>().text = leagueName;
    }
}
