/// <summary>
/// Names of popups; FreeCredits is the only value.
/// </summary>
public enum PopUps { FreeCredits }
