/// <summary>
/// A room's stake tiers: None is zero, followed by Bronze through Diamond.
/// </summary>
public enum RoomStakeTypeEnum { None, Bronze, Silver, Gold, Platinum, Diamond }
