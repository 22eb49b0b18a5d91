/// <summary>
/// Match status for filter requests: All is 0 and therefore the default, Live is 1.
/// </summary>
public enum GetMatchesByFilterMatchStatusEnum { All, Live }
