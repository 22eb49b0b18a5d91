/// <summary>
/// A room status enum with no declared values; only zero exists.
/// </summary>
public enum RoomStatusEnum { }
