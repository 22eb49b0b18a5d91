/// <summary>
/// How a player registers: as a guest or through Facebook.
/// </summary>
public enum RegistrationTypeEnum { Guest, Facebook }
