/// <summary>
/// Has no members; without a cast, its only value is zero.
/// </summary>
public enum MenuSettingsState { }
