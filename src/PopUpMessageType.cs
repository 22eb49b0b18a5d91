/// <summary>
/// Kinds of popup message, FacebookLoginization and QuickBonus.
/// </summary>
public enum PopUpMessageType { FacebookLoginization, QuickBonus }
