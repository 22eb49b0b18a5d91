/// <summary>
/// With Add, the favourites update re-adds the team; Remove only removes it.
/// </summary>
public enum FavoriteActionEnum { Add, Remove }
