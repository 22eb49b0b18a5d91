/*
 * Drives the multiplayer room filter. It holds one GetMultiplayerRoomsRequest that the sport,
 * country and league setters and the change methods edit in place, then hands that request to
 * ServerAzure to fetch rooms. InitializeRequestToGetAllMultiplayerFilters must run first, because
 * every setter writes into RoomRequest. GetActiveCountries caches the active sport's filter entry,
 * which DefaultCountry and the ActiveCountry setter read, so it must run before them. Setting
 * ActiveSport or ActiveLeague reloads rooms, while setting ActiveCountry only dispatches the
 * league-building signal.
 */
using strange.extensions.signal.impl;
using strange.extensions.injector.impl;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MPFilterModel 
{
    public List<FilterSportModel> AllFilters;
    public List<SportModel> AllSports;
    public List<MultiplayerRoomModel> CurrentRooms;
    public bool ActiveMoreFilter = false;
    public bool ActiveAllFilter = false;
    public enum LoadRoomsFrom
    { 
        None,
        FromEnterMp,
        FromEnterMpAfterPrivateLive,
        FromEnterMpAfterPublicAll,
        FromEnterMpAfterPrivateAll

    }
    /// <summary>
    /// Only FromEnterMp is assigned in this class, and only by the initializer.
    /// </summary>
    public MPFilterModel.LoadRoomsFrom LoadRoomsFromVariable;
    public GetMultiplayerRoomsRequest RoomRequest;

    [Inject]
    public ServerAzure ServerAzure { get; set; }

    [Inject]
    public PlayerIdModel PlayerIdModel { get; set; }
    [Inject]
    public Assets.Scripts.IOC.Signal.MPFilterCreateCountryCommandSignal FilterCreateCountrySignal { get; set; }
    [Inject]
    public Assets.Scripts.IOC.Signal.MPFilterCreateLeagueCommandSignal FilterCreateLeagueSignal { get; set; }
    [Inject]
    public Assets.Scripts.IOC.Signal.ClearRoomListCommandSignal ClearRoomListSignal { get; set; }

    public NoMatchesMessageView NoMatchesMessage { get; set; }
    public bool Loading { get; private set; }
    public MPFilterSettingsMenuView FilterSettingsMenu { get; set; }
    public MPFilterSportContainerMediator SportContainer { get; set; }
    public MPFilterCountryContainerMediator CountryContainer { get; set; }
    public MPFilterLeagueContainerMediator LeagueContainer { get; set; }
    public MPRoomListView RoomList { get; set; }
    public Transform RoomListContainer { get; set; }

    public string DefaultSport
    {
        get
        {
            // Prefers a sport named exactly "Soccer" and otherwise falls back to the first entry,
            // so AllSports must not be empty.
            if (AllSports.Any(sportType => sportType.SportName.Equals("Soccer")))
            {
                return "Soccer";
            }
            else
            {
                return AllSports.First().SportName;
            }

        }
    }

    private string _activeSport;
    public string ActiveSport
    {
        get
        {
            return _activeSport;
        }
        set
        {
            _activeSport = value;
         
            // "All Sports" switches to an unfiltered request and leaves SportId as it was. Any
            // other name must match a sport in AllSports, or First throws. Rooms reload on every
            // assignment, even when the value is unchanged.
            if (_activeSport.Equals("All Sports"))
            {
                RoomRequest.RequestType = GetMatchesByFilterType.All;
            }
            else
            {
                RoomRequest.SportId = AllSports.First(sport => sport.SportName.Equals(_activeSport)).SportId;
                RoomRequest.RequestType = GetMatchesByFilterType.SportModel;
            }

            LoadRooms();
        }
    }
    public string DefaultCountry
    {
        get
        {
            // Tries England first, then the first country whose name contains "International",
            // then the first league's country. It reads the cached _currentSportModel that
            // GetActiveCountries sets.
            var tempCountry = _currentSportModel.FilterLeagues.FirstOrDefault(league => league.LeagueCountry.CountryName.Equals("England"));
            
            if (tempCountry == null)
            {
                tempCountry = _currentSportModel.FilterLeagues.FirstOrDefault(league => league.LeagueCountry.CountryName.Contains("International"));
            }
            if (tempCountry == null)
            {
                tempCountry = _currentSportModel.FilterLeagues.First();
            }

            return tempCountry.LeagueCountry.CountryName;
        }
    }

    private string _activeCountry = "England";
    public string ActiveCountry
    {
        get
        {
            return _activeCountry;
        }
        set
        {
          
            _activeCountry = value;
            // Takes the id from the first league in the cached sport whose country has this name,
            // then rebuilds the leagues without reloading rooms.
            RoomRequest.CountryId = _currentSportModel.FilterLeagues.First(item => item.LeagueCountry.CountryName.Equals(_activeCountry)).LeagueCountry.CountryId;
            CreateLeagues();
        }
    }
    private string _activeLeague;
    public string ActiveLeague
    {
        get
        {
            return _activeLeague;
        }
        set
        {
            
            _activeLeague = value;

            // "All Leagues" widens the request to the country level and leaves LeagueId untouched.
            // Otherwise the league is matched on both its name and the active country.
            if (_activeLeague.Equals("All Leagues"))
            {
                RoomRequest.RequestType = GetMatchesByFilterType.CountryModel;
            }
            else
            {
                RoomRequest.LeagueId = _currentSportModel.FilterLeagues.First(league => league.LeagueName.Equals(_activeLeague) && league.LeagueCountry.CountryName.Equals(_activeCountry)).LeagueId;
                RoomRequest.RequestType = GetMatchesByFilterType.LeagueModel;
            }

            // Every league change resets the match status to All before rooms reload.
            RoomRequest.MatchStatus = GetMatchesByFilterMatchStatusEnum.All;
            LoadRooms();
        }
    }

    private FilterSportModel _currentSportModel;

    /// <summary>
    /// Neither this method nor ChangeMatchRequestType reloads rooms; the change takes effect on the
    /// next LoadRooms call.
    /// </summary>
    public void ChangeMatchStatusFilter(GetMatchesByFilterMatchStatusEnum matchStatus)
    {
        RoomRequest.MatchStatus = matchStatus;
    }

    public void ChangeMatchRequestType(GetMatchesByFilterType requestType)
    {
        RoomRequest.RequestType = requestType;
    }

    public void ChangeRoomTypeAndLoadRooms(RoomTypeEnum roomType)
    {
        // Reloads only when the room type actually changes.
        if(RoomRequest.RoomType != roomType)
        {
            RoomRequest.RoomType = roomType;
            LoadRooms();
        }
    }

    public List<CountryModel> GetActiveCountries()
    {
        // Caches the first filter for ActiveSport, which DefaultCountry and the ActiveCountry
        // setter rely on. The [0] index throws when no filter matches.
        _currentSportModel = AllFilters.Where(filters => filters.FilterSportType.SportName.Equals(ActiveSport)).ToList()[0];

        // Keeps one country per name, then sorts names containing "International" ahead of the
        // rest. The stable LINQ ordering keeps the original order within each group.
        return _currentSportModel.FilterLeagues.GroupBy(item => item.LeagueCountry.CountryName)
                                                           .Select(item => item.First()).Select(item => item.LeagueCountry).OrderByDescending(item => item.CountryName.Contains("International")).ToList();
    }

    public List<LeagueModel> GetActiveLeagues()
    {
        // Looks the sport up again instead of using the cached entry, so it does not depend on
        // GetActiveCountries having run.
        var sport = AllFilters.Where(filters => filters.FilterSportType.SportName.Equals(ActiveSport)).ToList()[0];
        return sport.FilterLeagues.Where(item => item.LeagueCountry.CountryName.Equals(ActiveCountry)).ToList();
    }

    public List<string> GetAllLeaguesInSport()
    {
        var result = RoomsInActiveSport();
        // Returns the distinct league names among rooms of the active sport, in order of first
        // appearance.
        return result.GroupBy(room => room.RoomMatch.MatchLeague.LeagueName)
                                                   .Select(league => league.First())
                                                   .Select(room => room.RoomMatch.MatchLeague.LeagueName)
                                                   .ToList();
    }

    private List<MultiplayerRoomModel> RoomsInActiveSport()
    {
        // For "All Sports", the stored list itself is returned, not a copy; any other sport gets a
        // new filtered list.
        if(ActiveSport.Equals("All Sports"))
        {
            return CurrentRooms;
        }
        else
        {
            return CurrentRooms.Where(room => room.RoomMatch.MatchSport.SportName.Equals(ActiveSport)).ToList();
        }
    }

    public List<MultiplayerRoomModel> RoomsInActiveLeague(string leagueName)
    {
        // Matches rooms by league name across all sports, not just the active one.
        return CurrentRooms.Where(room => room.RoomMatch.MatchLeague.LeagueName.Equals(leagueName)).ToList();
    }

    public void InitializeRequestToGetAllMultiplayerFilters(RoomTypeEnum roomType)
    {
        RoomRequest = new GetMultiplayerRoomsRequest();
        RoomRequest.PlayerId = global::PlayerIdModel.GetPlayerId();
        RoomRequest.DeviceID = global::PlayerIdModel.GetPlayerDeviceId();
        RoomRequest.RoomType = roomType;
        // A fresh request starts on live matches filtered by sport.
        RoomRequest.MatchStatus = GetMatchesByFilterMatchStatusEnum.Live;
        RoomRequest.RequestType = GetMatchesByFilterType.SportModel;
        LoadRoomsFromVariable = MPFilterModel.LoadRoomsFrom.FromEnterMp;
    }

    public void CreateCountries()
    {
        this.FilterCreateCountrySignal.Dispatch();        
    }

    public void CreateLeagues()
    {
        this.FilterCreateLeagueSignal.Dispatch();
    }

    public void LoadRooms()
    {
        // Shows the loader and clears the old list through a signal before sending the request.
        // This method neither waits for nor handles the response.
        RoomList.ShowLoader(true);
        ClearPreviousRoomList();
        this.ServerAzure.GetRoomListByFilter(RoomRequest);        
    }

    private void ClearPreviousRoomList()
    {
        ClearRoomListSignal.Dispatch();
    }
}
