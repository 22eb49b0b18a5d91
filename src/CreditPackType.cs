/// <summary>
/// An enum with a single value, Coins, whose underlying value is 0.
/// </summary>
public enum CreditPackType { Coins }
