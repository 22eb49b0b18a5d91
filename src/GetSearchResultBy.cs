/// <summary>
/// An enum with no named members; its only unnamed default value is zero.
/// </summary>
public enum GetSearchResultBy { }
