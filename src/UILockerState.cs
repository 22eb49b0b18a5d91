/// <summary>
/// Enumeration of three locker states: Informative, Active and FbLogout.
/// </summary>
public enum UILockerState { Informative, Active, FbLogout }
