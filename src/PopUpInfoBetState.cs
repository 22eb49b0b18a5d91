/// <summary>
/// The page the match popup centres on: placing a bet or cashing out.
/// </summary>
public enum PopUpInfoBetState { BetIn, BetOut }
