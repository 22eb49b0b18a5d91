/// <summary>
/// Default filter names, a match display limit and sprite name, plus two shared "all" model
/// instances.
/// </summary>
public class FilterConstants
{
    public const string DEFAULT_SPORT = "Soccer";

    public const string DEFAULT_COUNTRY = "England";

    public const string FIRST_COUNTRY = "International";

    public const string ALL_LEAGUES_NAME = "All Leagues";

    /// <summary>
    /// Created once when the type is first used and shared by every caller, so changing its fields
    /// affects every user of ALL_LEAGUES.
    /// </summary>
    public static readonly LeagueModel ALL_LEAGUES = new LeagueModel() { LeagueName = ALL_LEAGUES_NAME };

    public const string ALL_COUNTRIES = "All Countries";

    public const string ALL_SPORTS_NAME = "All Sports";

    public static readonly SportModel ALL_SPORTS = new SportModel() { SportName = ALL_SPORTS_NAME };

    public const int MAX_VISIBLE_MATCHES = 8;

    public const string DEFAULT_SPRITE_NAME = "filter_question";
}
