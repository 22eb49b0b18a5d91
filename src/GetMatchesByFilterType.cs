/// <summary>
/// What a filter request narrows by; All, value 0, is the default.
/// </summary>
public enum GetMatchesByFilterType { All, SportModel, CountryModel, LeagueModel }
