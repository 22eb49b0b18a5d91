/// <summary>
/// Kinds of match: real-world, virtual, physical and predict.
/// </summary>
public enum MatchTypeEnum { RealWorld, Virtual, Physical, Predict }
