/// <summary>
/// Eight values, Main through SideMenu, numbered 0 to 7 in order.
/// </summary>
public enum FTUETypeENUM { Main, RealWorld, BetIn, Virtual, MPLobby, MPJoin, MPCreate, SideMenu }
