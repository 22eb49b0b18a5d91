/*
 * Holds the single-player filter state: all filter entries, the matches currently shown, the
 * active sport, country and league, a loading flag and the chosen match status, along with
 * references to the filter views. The lists and the status can be replaced only through their
 * setter methods. Loading stays true from StartLoading until MatchesLoaded is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class FilterModel
{
    public List<FilterSportModel> AllFilters { get; private set; }
    public List<MatchModel> CurrentMatches { get; private set; }
    public bool ActiveMoreFilter = false;
    public bool Loading { get; private set; }
    public GetMatchesByFilterMatchStatusEnum MatchStatus {get; private set;}

    public FilterSettingsMenuView FilterSettingsMenu { get; set; }
    public NoMatchesMessageView NoMatchesMessage { get; set;}
    public FilterSportContainerView SportContainer { get; set; }
    public FilterCountryContainerView CountryContainer { get; set; }
    public FilterLeagueContainerView LeagueContainer { get; set; }
    public MatchContainerMediator MatchContainer { get; set; }

    private SportModel _activeSport;
    public SportModel ActiveSport
    {
        get
        {
            return _activeSport;
        }

        set
        {
            // Replaces the sport only when none is set or the SportId differs, so assigning
            // another instance with the same id keeps the existing object.
            if (this._activeSport == null || this._activeSport.SportId != value.SportId)
            {
                this._activeSport = value;
            }
        }
    }

    private CountryModel _activeCountry;
    public CountryModel ActiveCountry
    {
        get
        {
            return _activeCountry;
        }

        set
        {
            // Unlike ActiveSport, this accepts a null value, which clears the country; a value
            // with an equal CountryId keeps the stored instance.
            if (this._activeCountry == null || value == null ||this._activeCountry.CountryId != value.CountryId)
            {
                this._activeCountry = value;
            }
        }
    }

    private LeagueModel _activeLeague;
    public LeagueModel ActiveLeague
    {
        get
        {
            return _activeLeague;
        }

        set
        {
            // Follows the same rule as ActiveCountry, keyed on LeagueId.
            if (this._activeLeague == null || value == null || this._activeLeague.LeagueId != value.LeagueId)
            {
                this._activeLeague = value;
            }
        }
    }

    public void SetAllFilters(List<FilterSportModel> list)
    {
        AllFilters = list; 
    }

    public void SetCurrentMatches(List<MatchModel> list)
    {
        CurrentMatches = list;
    }

    internal void StartLoading()
    {
        Loading = true;
    }

    public void MatchesLoaded()
    {
        Loading = false;
    }

    public void SetMatchStatus(GetMatchesByFilterMatchStatusEnum matchStatus)
    {
        MatchStatus = matchStatus;
     
    }
}
