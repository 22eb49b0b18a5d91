/// <summary>
/// Kind of carousel animation; BetInCommand maps Multiply2X and Multiply4X to 2 and 4.
/// </summary>
public enum AnimationType { NotActive, Multiply2X, Multiply4X, LuckyBet }
