/// <summary>
/// An enum with no named members; a new variable of this type holds zero.
/// </summary>
public enum InBoxMessageTypeEnum { }
