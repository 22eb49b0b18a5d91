/*
 * Holds the sport, country and league filter chosen while creating a room, and keeps MatchRequest
 * in step with it. Each Active* setter acts only when the id changes: it copies the id into
 * MatchRequest, picks the request type and raises NeedToReloadMatches. Countres and Leagues build
 * fresh lists from AllFilters for the active sport and country, each led by a synthetic All entry.
 * SetDefaultState sets sport, then country, then league, because each list depends on the previous
 * choice.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CreateRoomModel
{
    private const string DEFAULT_SPORT_NAME = "Soccer";
    private const string DEFAULT_COUNTRY_NAME = "England";
    private const string FIRST_COUNTRY = "International";
    /// <summary>
    /// The All entries are recognised by comparing names with these constants, not by id.
    /// </summary>
    private const string ALL_LEAGUES_NAME = "All Leagues";
    private const string ALL_COUNTRIES_NAME = "All Countries";

    private SportModel _activeSport;
    private CountryModel _allCountry;
    private LeagueModel _activeLeague;

    private CountryModel _firstCountry = new CountryModel() { CountryName = ALL_COUNTRIES_NAME };
    private LeagueModel _defaultLeague = new LeagueModel() { LeagueName = ALL_LEAGUES_NAME };

    /// <summary>
    /// Starts with all statuses and real-world matches. The Active* setters fill in the ids and the
    /// request type.
    /// </summary>
    public GetMatchesByFilterRequest MatchRequest = new GetMatchesByFilterRequest() { MatchStatus = GetMatchesByFilterMatchStatusEnum.All, MatchType = MatchTypeEnum.RealWorld };

    public string FacebookRequestId;
    public bool ShareCreation;

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public FaceBookModel FaceBookModel { get; set; }

    public CreateRoomView View { get; set; }
    public RoomLabelsView RoomLabels { get; set; }
    public RoomMatchesView RoomMatches { get; set; }
    public RoomInviteFriendsContainerView RoomInviteFriends { get; set; }
    public List<FilterSportModel> AllFilters { get; set; }
    public List<MatchModel> Matches { get; set; }

    public MatchModel CurrentMatch { get; set; }

    public List<PlayerInfoModel> AuthorizedFacebookUsers = new List<PlayerInfoModel>();
    public bool NeedToReloadMatches { get; set; }
    public bool CanCreateRoom
    {
        get
        {
            // A private room needs at least one friend in FilteredFriendsList selected for
            // multiplayer. Friends hidden by the current filter don't count, and an empty list
            // fails. Every room needs a CurrentMatch.
            if (RoomType == RoomTypeEnum.Private)
            {
                if (FaceBookModel.FilteredFriendsList.All(friend => !friend.IsSelectedForMultiplayer))
                {
                    return false;
                }
            }
            return CurrentMatch != null;
        }
    }
    public bool HaveEnoughBankRoll
    {
        get
        {
            // Inclusive: a stake equal to the bankroll is enough. The golden-ball check below
            // works the same way.
            return RoomStake <= PlayerInfoModel.BankRoll;
        }
    }
    public bool HaveEnoughGoldenBalls
    {
        get
        {
            return RoomBalls <= PlayerInfoModel.GoldenBalls;
        }
    }

    public SelectedOddSideEnum JoinSide { get; internal set; }
    public RoomTypeEnum RoomType { get; internal set; }
    public MatchStatusEnum RoomStatus { get; internal set; }
    public bool NeedToSetDataAsInRoomList { get; set; }
    public int RoomStake { get; internal set; }
    public int RoomBalls { get; internal set; }

    public List<SportModel> Sports
    {
        get
        {
            return AllFilters.Select(f => f.FilterSportType).ToList();
        }
    }

    /// <summary>
    /// Distinct countries in the active sport's leagues, sorted with the international entry first
    /// (descending, so true sorts before false), after the "All Countries" entry that always
    /// comes first. This throws if no sport is active or its filter is missing.
    /// </summary>
    public List<CountryModel> Countres
    {
        get
        {
            var countryList = AllFilters
                .First(f => f.FilterSportType.SportId == _activeSport.SportId)
                .FilterLeagues.Select(league => league.LeagueCountry)
                .Distinct()
                .OrderByDescending(c => c.CountryName.Equals(FIRST_COUNTRY))
                .ToList();

            countryList.Insert(0, _firstCountry);

            return countryList;
        }
    }

    public List<LeagueModel> Leagues
    {
        get
        {
            var allList = new List<LeagueModel>();

            allList.Add(_defaultLeague);

            // With All Countries active, only the All Leagues entry is returned. ActiveCountry
            // must be set before reading this, and ActiveSport before the filter lookup, or the
            // property throws.
            if (!ActiveCountry.CountryName.Equals(ALL_COUNTRIES_NAME))
            {
                allList.AddRange(
                    AllFilters.First(f => f.FilterSportType.SportId == _activeSport.SportId)
                        .FilterLeagues.Where(league => league.LeagueCountry.CountryId == ActiveCountry.CountryId).ToList());
            }
            
            return allList;
        }
    }

    public SportModel DefaultSport
    {
        get
        {
            // Prefers the filter named Soccer by exact match, otherwise the first filter. With no
            // filters, First throws.
            var sportFilterModel = AllFilters.FirstOrDefault(s => s.FilterSportType.SportName.Equals(DEFAULT_SPORT_NAME));
            if (sportFilterModel == null)
            {
                return AllFilters.First().FilterSportType;
            }
            return sportFilterModel.FilterSportType;
        }
    }

    public SportModel ActiveSport
    {
        get
        {
            return _activeSport;
        }
        set
        {
            // Only a sport with a different id takes effect, and a null value throws. Country and
            // league are not reset here, so they must be reapplied afterwards, as SetDefaultState
            // does.
            if (_activeSport == null || _activeSport.SportId != value.SportId)
            {
                NeedToReloadMatches = true;
                _activeSport = value;
                MatchRequest.SportId = ActiveSport.SportId;
                NeedToReloadMatches = true;
            }
        }
    }

    public CountryModel ActiveCountry
    {
        get
        {
            return _allCountry;
        }
        set
        {
            if (_allCountry == null || _allCountry.CountryId != value.CountryId)
            {
                NeedToReloadMatches = true;
                _allCountry = value;
                MatchRequest.CountryId = value.CountryId;
                // All Countries requests by sport and any other country requests by country.
                // LeagueId is left unchanged.
                MatchRequest.RequestType = value.CountryName.Equals(ALL_COUNTRIES_NAME) ? GetMatchesByFilterType.SportModel : GetMatchesByFilterType.CountryModel;
            }
        }
    }

    public LeagueModel ActiveLeague
    {
        get
        {
            return _activeLeague;
        }
        set
        {
            if (_activeLeague == null || _activeLeague.LeagueId != value.LeagueId)
            {
                NeedToReloadMatches = true;
                _activeLeague = value;
                MatchRequest.LeagueId = value.LeagueId;
                // A real league requests by league. The All Leagues entry falls back to a country
                // or sport request, e.g. All Leagues with England active gives CountryModel.
                if (!value.LeagueName.Equals(ALL_LEAGUES_NAME))
                {
                    MatchRequest.RequestType = GetMatchesByFilterType.LeagueModel;
                }
                else
                {
                    if (ActiveCountry.CountryName.Equals(ALL_COUNTRIES_NAME))
                    {
                        MatchRequest.RequestType = GetMatchesByFilterType.SportModel;
                    }
                    else
                    {
                        MatchRequest.RequestType = GetMatchesByFilterType.CountryModel;
                    }
                }
            }
        }
    }

    public MatchModel DefaultMatch
    {
        get
        {
            // Takes the first match whose live state agrees with a Live room status, so a Live
            // room picks the first live match. Returns null when none agree.
            return Matches.FirstOrDefault(m => m.IsLive == (RoomStatus == MatchStatusEnum.Live));
        }
    }

    internal void SetDefaultState()
    {
        // An already chosen sport is kept. Country and league are always assigned the first
        // entries of Countres and Leagues, which are the All entries.
        if (IsNeedToSetDefaultSport())
        {
            ActiveSport = DefaultSport;
        }
        ActiveCountry = Countres.First();
        ActiveLeague = Leagues.First();
    }

    private bool IsNeedToSetDefaultSport()
    {
        return ActiveSport == null;
    }
}
