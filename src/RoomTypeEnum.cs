/// <summary>
/// Whether a room is public or private; only private rooms get an authorized friends list.
/// </summary>
public enum RoomTypeEnum { Public, Private }
