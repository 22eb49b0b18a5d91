/// <summary>
/// A league of a sport, with the country it is played in.
/// </summary>
public class LeagueModel
{
    public int LeagueId { get; set; }
    public string LeagueName { get; set; }
    public CountryModel LeagueCountry { get; set; }
}
