/// <summary>
/// How a market is priced: two ways (no draw) or three.
/// </summary>
public enum OddsFormatEnum { ft2w, ft3w }
