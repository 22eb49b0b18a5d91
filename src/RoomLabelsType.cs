/// <summary>
/// An enum with no declared values; only its default of zero exists.
/// </summary>
public enum RoomLabelsType { }
