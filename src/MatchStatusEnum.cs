/// <summary>
/// A match's states: not started, live, paused, overtime, ended.
/// </summary>
public enum MatchStatusEnum { NotStarted, Live, Paused, Overtime, Ended }
