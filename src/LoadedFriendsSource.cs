/// <summary>
/// Two friend-loading sources; FROM_SIDE_MENU is 0 and so the default.
/// </summary>
public enum LoadedFriendsSource { FROM_SIDE_MENU, FROM_ROOM }
