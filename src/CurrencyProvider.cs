/// <summary>
/// Two provider values; nothing shown attaches any behaviour to either one.
/// </summary>
public enum CurrencyProvider { TapJoy, AdColony }
