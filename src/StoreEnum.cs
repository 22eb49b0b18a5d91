/// <summary>
/// Store enumeration whose only value is Google.
/// </summary>
public enum StoreEnum { Google }
