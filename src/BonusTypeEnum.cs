/// <summary>
/// Names the four bonus kinds: Daily, Quick, Award and LeaderBoard.
/// </summary>
public enum BonusTypeEnum { Daily, Quick, Award, LeaderBoard }
