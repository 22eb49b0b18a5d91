/// <summary>
/// The sports whose matches have no draw, named "Sport_" plus the sport id (see MatchModel.IsActiveDraw).
/// </summary>
public enum MatchInabilityDraw { Sport_2, Sport_3, Sport_5, Sport_12 }
