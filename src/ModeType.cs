/// <summary>
/// Declares no members, so zero is its only value without a cast.
/// </summary>
public enum ModeType { }
