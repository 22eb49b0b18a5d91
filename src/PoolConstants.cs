/// <summary>
/// Names of the object pools; each is also the resource its items are made from.
/// </summary>
public static class PoolConstants
{
    public const string POPUP_INFO_BET_IN_TYPE = "BetInTypeItem";
    public const string POPUP_INFO_HEAD_TO_HEAD = "HeadToHeadItem";
    public const string POPUP_INFO_BRAVEST_BETTERS = "BravestBettersItem";
    public const string POPUP_INFO_TEAM_LEFT = "TeamLeftItem";
    public const string POPUP_INFO_TEAM_RIGHT = "TeamRightItem";
    public const string POPUP_INFO_LAST_GAMES = "LastGamesItem";
    public const string POPUP_INFO_STANDINGS = "StandingsItem";
    public const string MP_ROOM_ITEM = "RoomItem";
    public const string MP_ROOM_ITEM_LEAGUE_HEADER = "RoomItemLeagueHeader";
    public const string ROOM_PEOPELS = "RoomPeopelsItem";
    public const string FACEBOOK_FRIENDS_PAGE = "FriendsPage";
}
