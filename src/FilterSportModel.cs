/*
 * Groups one sport with the list of leagues available under it.
 */
using System.Collections.Generic;


public class FilterSportModel
{
    public SportModel FilterSportType { get; set; }
    public List<LeagueModel> FilterLeagues { get; set; }
}
