/*
 * Turns the extended match data the server sent for the selected room into the room-details popup
 * sections: bravest betters, team line-ups, head-to-head, last games and standings. Execute first
 * copies the parsed payload into the shared ExtendedMatchModel, then runs one Create method per
 * section. Each Create method either hides its section or takes rows from a dedicated GameObject
 * pool and fills them. The rows come from the GetItemFromPool helpers, which parent and reset each
 * one. Only after every section is filled does Execute reposition the grids and re-initialise the
 * scroll slider, so layout sees the final set of children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Helpers;
using LitJson;
using strange.extensions.command.impl;
using strange.extensions.pool.api;
using UnityEngine;

/// <summary>
/// Strange IoC command. Its injected properties are set before Execute runs, and it uses one pool
/// per popup section.
/// </summary>
public class GetExtendedMatchInfoForMPCommand : Command
{
    #region Const

    /// <summary>
    /// Minimum number of athletes each side must have before CreateTeam shows the line-up section.
    /// </summary>
    private const int TEAM_MIN_COUNT = 6;

    #endregion

    /// <summary>
    /// Raw, untyped payload injected with the command. Execute round-trips it through JSON to get a
    /// typed ExtendedMatchModel.
    /// </summary>
    [Inject]
    public object DataParameter { get; set; }

    [Inject]
    public ExtendedMatchModel ExtendedMatchModel { get; set; }

    [Inject]
    public RoomDetailesModel RoomDetailsModel { get; set; }

    /// <summary>
    /// Pools for reusable row GameObjects, one per section. Rows taken here are parented into the
    /// matching RoomDetailsView container.
    /// </summary>
    [Inject(PoolConstants.POPUP_INFO_BRAVEST_BETTERS)]
    public IPool<GameObject> poolBB { get; set; }

    [Inject(PoolConstants.POPUP_INFO_TEAM_LEFT)]
    public IPool<GameObject> PoolTeamLeft { get; set; }

    [Inject(PoolConstants.POPUP_INFO_TEAM_RIGHT)]
    public IPool<GameObject> PoolTeamRight { get; set; }

    [Inject(PoolConstants.POPUP_INFO_HEAD_TO_HEAD)]
    public IPool<GameObject> poolHeadToHead { get; set; }

    [Inject(PoolConstants.POPUP_INFO_LAST_GAMES)]
    public IPool<GameObject> poolLastGames { get; set; }

    [Inject(PoolConstants.POPUP_INFO_STANDINGS)]
    public IPool<GameObject> poolStandings { get; set; }
    

    /// <summary>
    /// Fills every section from the injected payload and then lays the popup out. The Create calls
    /// must finish before the reposition calls, because those arrange whatever children the
    /// containers hold at that moment.
    /// </summary>
    public override void Execute()
    {
        // Serialising the untyped object and parsing it back is how LitJson maps it onto the
        // ExtendedMatchModel type.
        var data = JsonMapper.ToJson(DataParameter);
        var jsonModel = JsonMapper.ToObject<ExtendedMatchModel>(data);
        // Fields are copied into the injected instance rather than replacing it, so every other
        // holder of the shared model sees the new data.
        ExtendedMatchModel.HomeAthletes = jsonModel.HomeAthletes;
        ExtendedMatchModel.AwayAthletes = jsonModel.AwayAthletes;
        ExtendedMatchModel.HomeLastMatches = jsonModel.HomeLastMatches;
        ExtendedMatchModel.AwayLastMatches = jsonModel.AwayLastMatches;
        ExtendedMatchModel.MatchId = jsonModel.MatchId;
        ExtendedMatchModel.HeadToHead = jsonModel.HeadToHead;
        ExtendedMatchModel.StandingsTables = jsonModel.StandingsTables;
        ExtendedMatchModel.BetStats = jsonModel.BetStats;
        // Each Create method reads ExtendedMatchModel and
        // RoomDetailsModel.SelectedRoomModel.RoomMatch, so both must be populated before this
        // point.
        CreateBravestBetters();
        CreateTeam();
        CreateHeadToHead();
        CreateLastGames();
        CreateStandings();

        // With UIGrid sorting set to Custom in CreateBravestBetters, this reposition is where the
        // bet-amount ordering is applied.
        RoomDetailsModel.RoomDetailsView._gridBB.Reposition();

        RoomDetailsModel.RoomDetailsView.RepositionTableTeam();
        RoomDetailsModel.RoomDetailsView.ResetPositionHeadToHead();
        RoomDetailsModel.RoomDetailsView.RepositionContentLastGames();
        RoomDetailsModel.RoomDetailsView.ResetPositionStandings();

        // The overall reset and slider init come last, after every section has its final height.
        RoomDetailsModel.RoomDetailsView.ResetPosition();
        RoomDetailsModel.RoomDetailsView.InitSlider();
    }

    /// <summary>
    /// Shows the bravest-betters list only when bet stats exist and belong to the currently
    /// selected match. Stale stats for another match id hide the section instead of showing wrong
    /// data.
    /// </summary>
    private void CreateBravestBetters()
    {
        // The match id check guards against a payload that arrives after the user has switched to
        // a different room's match.
        if (ExtendedMatchModel.BetStats != null
                          && ExtendedMatchModel.BetStats.Count > 0 
                          && RoomDetailsModel.SelectedRoomModel.RoomMatch.MatchId == ExtendedMatchModel.MatchId)
        {
            RoomDetailsModel.RoomDetailsView.BravestBettersSetActive(true);
            // Rows are flattened across all bet stats. Each row carries the odd name of the stat
            // it came from.
            foreach (BetStatModel betStatModel in ExtendedMatchModel.BetStats)
            {
                foreach (BravestBetterModel bravestBetter in betStatModel.BravestBetters)
                {
                    var bravestBetterView=GetItemFromPoolBB();
                    bravestBetterView.SetData(bravestBetter.FBImage, bravestBetter.NameLabel ,bravestBetter.BetAmount,betStatModel.OddName);
                    bravestBetterView.SetScroll(RoomDetailsModel.RoomDetailsView.ScrollView, RoomDetailsModel.RoomDetailsView.ScrollBB);
                }
            }
            // The sort is only configured here; it runs when Execute calls Reposition on the grid.
            RoomDetailsModel.RoomDetailsView._gridBB.sorting = UIGrid.Sorting.Custom;
            RoomDetailsModel.RoomDetailsView._gridBB.onCustomSort = (Transform a, Transform b) => 
            {
                BravestBettersItemView itemA = a.GetComponent<BravestBettersItemView>();
                BravestBettersItemView itemB = b.GetComponent<BravestBettersItemView>();
                // Negating CompareTo gives descending order. For example, bet amounts 50, 200 and
                // 10 are laid out as 200, 50, 10.
                return -itemA._betAmount.CompareTo(itemB._betAmount);
            };

            RoomDetailsModel.RoomDetailsView.SetSportTypeSpriteBB(RoomDetailsModel.SelectedRoomModel.RoomMatch.MatchSport.SportName);
        }
        else
        {
            RoomDetailsModel.RoomDetailsView.BravestBettersSetActive(false);
        }
    }

    /// <summary>
    /// Takes a row from the bravest-betters pool and parents it under ContainerBB. On an object's
    /// first use from the pool, the view component is added and initialised.
    /// </summary>
    private BravestBettersItemView GetItemFromPoolBB()
    {
        GameObject obj = poolBB.GetInstance();
        BravestBettersItemView itemView = obj.GetComponent<BravestBettersItemView>();
        if (itemView == null)
        {
            itemView = obj.AddComponent<BravestBettersItemView>();
            itemView.Init();
        }
        // Setting Transform.parent keeps the world position, so the local position, rotation and
        // scale are reset afterwards. This clears any offset left from the parent change or from
        // earlier use.
        Transform objTransform = itemView.transform;
        objTransform.parent = RoomDetailsModel.RoomDetailsView.ContainerBB;
        objTransform.localPosition = Vector3.zero;
        objTransform.localRotation = Quaternion.identity;
        objTransform.localScale = Vector3.one;
        obj.SetActive(true);
        return itemView;
    }

    /// <summary>
    /// Builds the standings table from the first standings table only, with one row per team,
    /// ordered by total wins. The columns shown depend on the sport name.
    /// </summary>
    private void CreateStandings()
    {
        List<StandingsTable> standingsTables = ExtendedMatchModel.StandingsTables;
        if (standingsTables != null && standingsTables.Count != 0)
        {
            RoomDetailsModel.RoomDetailsView.StandingsSetActive(true);
        }
        else
        {
            RoomDetailsModel.RoomDetailsView.StandingsSetActive(false);
            return;
        }

        // If the sport name is not one of the five in GetFilterStrings, filterStrings is empty.
        // Rows are then still created, but with no columns.
        MatchModel selectedMatch = RoomDetailsModel.SelectedRoomModel.RoomMatch;

        string[] filterStrings = GetFilterStrings(selectedMatch.MatchSport.SportName);
        // Rows are de-duplicated by team name before sorting, so a team listed twice in the feed
        // appears once.
        var filteredRows = GetFilteredStandingRows(standingsTables[0].StandingsRows);
        var sportType = selectedMatch.MatchSport.SportName;

        // List.Sort is not stable, so teams with equal win totals may appear in any order among
        // themselves.
        filteredRows.Sort(StandingsRowComparer);

        foreach (StandingsRowModel row in filteredRows)
        {
            // White is the fallback shirt colour when the team has no home shirt data.
            Color firstTeamColor = Color.white;
            Color secondTeamColor = Color.white;
            Color thirdTeamColor = Color.white;

            if (row.StandingsTeam.HomeTeamShirt != null)
            {
                firstTeamColor = Helpers.ColorConvertor.RGBFromString(row.StandingsTeam.HomeTeamShirt.HexZoneA);
                secondTeamColor = Helpers.ColorConvertor.RGBFromString(row.StandingsTeam.HomeTeamShirt.HexZoneB);
                thirdTeamColor = Helpers.ColorConvertor.RGBFromString(row.StandingsTeam.HomeTeamShirt.HexZoneC);
            }

            var standingsItemView = GetItemFromPoolStandings();
            standingsItemView.SetScroll(RoomDetailsModel.RoomDetailsView.ScrollView, RoomDetailsModel.RoomDetailsView.StandingsScroll);
            // The dictionary built for this row holds keys in filterStrings order, so Values lines
            // up with the header set at the end. The team label prefers the abbreviation and falls
            // back to the full name.
            standingsItemView.FillContent(GetFilteredStandingData(row.Cols, filterStrings).Values.ToArray(),
                string.IsNullOrEmpty(row.StandingsTeam.Abbreviation)
                ? row.StandingsTeam.TeamName
                : row.StandingsTeam.Abbreviation,
                   IsPlayingTeam(row.StandingsTeam.TeamName),
                firstTeamColor, secondTeamColor, thirdTeamColor, sportType);
            
        }
        // The header is set once with the same filter list used for every row's values.
        RoomDetailsModel.RoomDetailsView.SetHeader(filterStrings);

        RoomDetailsModel.RoomDetailsView.SetSportTypeSpriteStandings(selectedMatch.MatchSport.SportName);
    }

    /// <summary>
    /// Orders rows by total wins, highest first. The total is read from any column whose key
    /// contains "winTotal"; if several match, the last one enumerated wins. A row with no such
    /// column counts as 0. int.Parse throws on a non-integer value.
    /// </summary>
    private int StandingsRowComparer(StandingsRowModel x, StandingsRowModel y)
    {
        int x_winTotal = 0;
        int y_winTotal = 0;

        foreach (var col_x in x.Cols)
        {
            if (col_x.Key.Contains("winTotal"))
            {
                x_winTotal = int.Parse(col_x.Value);
            }
        }

        foreach (var col_y in y.Cols)
        {
            if (col_y.Key.Contains("winTotal"))
            {
                y_winTotal = int.Parse(col_y.Value);
            }
        }

        // Returning -1 when x has more wins puts x first. For example, 12 wins sorts ahead of 9.
        if (x_winTotal > y_winTotal)
        {
            return -1;
        }
        else if (x_winTotal < y_winTotal)
        {
            return 1;
        }
        else
        {
            return 0; 
        }
    }

    /// <summary>
    /// Marks a standings row as belonging to one of the two teams in the selected match, compared
    /// by exact team name.
    /// </summary>
    private bool IsPlayingTeam(string teamName)
    {
        var match = RoomDetailsModel.SelectedRoomModel.RoomMatch;
        return teamName == match.HomeTeam.TeamName || teamName == match.AwayTeam.TeamName;
    }

    /// <summary>
    /// Keeps the first row seen for each team name and drops later duplicates, preserving feed
    /// order. The nested scan is quadratic, which is fine at table sizes.
    /// </summary>
    private List<StandingsRowModel> GetFilteredStandingRows(List<StandingsRowModel> data)
    {
        var filteredRows = new List<StandingsRowModel>();
        foreach (var row in data)
        {
            var teamName = row.StandingsTeam.TeamName;
            bool isAlreadyAdded = false;
            foreach (var filteredRow in filteredRows)
            {
                if (filteredRow.StandingsTeam.TeamName == teamName)
                {
                    isAlreadyAdded = true;
                    break;
                }
            }
            if (!isAlreadyAdded)
            {
                filteredRows.Add(row);
            }
        }
        return filteredRows;
    }
    
    /// <summary>
    /// Same pooling pattern as GetItemFromPoolBB, but for standings rows under StandingsContainer.
    /// </summary>
    private StandingsItemView GetItemFromPoolStandings()
    {
        GameObject obj = poolStandings.GetInstance();
        StandingsItemView itemView = obj.GetComponent<StandingsItemView>();
        if (itemView == null)
        {
            itemView = obj.AddComponent<StandingsItemView>();
            itemView.Init();
        }        
        Transform objTransform = itemView.transform;
        objTransform.parent = RoomDetailsModel.RoomDetailsView.StandingsContainer;
        objTransform.localPosition = Vector3.zero;
        objTransform.localRotation = Quaternion.identity;
        objTransform.localScale = Vector3.one;
        obj.SetActive(true);
        return itemView;
    }

    /// <summary>
    /// Normalises column keys and returns one value per filter name, in filter order. A missing
    /// plain column becomes "-". The three combined filters are computed from two columns each.
    /// </summary>
    private Dictionary<string, string> GetFilteredStandingData(Dictionary<string, string> data, string[] filterStrings)
    {
        Dictionary<string, string> dataDic = new Dictionary<string, string>();
        Dictionary<string, string> tmpDataCode = new Dictionary<string, string>();

        foreach (var item in data)// filter data 
        {
            string code = item.Key;
            string value = item.Value;

            // A key such as "total_winTotal" becomes "winTotal". Only the segment after the first
            // underscore is kept, so "a_b_c" becomes "b".
            if (item.Key.Contains("_"))
            {
                code = item.Key.Split('_')[1];
            }
            // When two raw keys normalise to the same code, the first one enumerated wins and
            // later ones are ignored.
            if(!tmpDataCode.ContainsKey(code))
                tmpDataCode.Add(code,value);
        }

        foreach (var filterName in filterStrings)// use filter 
        {
            // Combined filters require both source columns to exist; the dictionary indexer throws
            // if either is missing.
            if (filterName == "winHome-lossHome")
            {
                // Absolute difference of home wins and home losses. For example, winHome 10 and
                // lossHome 14 give "4".
                dataDic.Add(filterName, Math.Abs(float.Parse(tmpDataCode["winHome"] )- float.Parse(tmpDataCode["lossHome"])).ToString());
            }
            else if (filterName == "winAway-lossAway")
            {
                dataDic.Add(filterName, Math.Abs(float.Parse(tmpDataCode["winAway"]) - float.Parse(tmpDataCode["lossAway"])).ToString());
            }
            else if (filterName == "winTotal+lossTotal")
            {
                // Sum of wins and losses, i.e. games played. For example, winTotal 30 and
                // lossTotal 22 give "52".
                dataDic.Add(filterName, (float.Parse(tmpDataCode["winTotal"]) + float.Parse(tmpDataCode["lossTotal"])).ToString());
            }
            else if(tmpDataCode.ContainsKey(filterName))
            {
                dataDic.Add(filterName, tmpDataCode[filterName]);
            }
            else
            {
                // "-" is shown for a column the feed does not supply.
                dataDic.Add(filterName, "-");
            }
        }

        return dataDic;
    }
  
    /// <summary>
    /// Maps a sport name to the ordered list of standings columns to show. These are either raw
    /// codes or the combined filters handled in GetFilteredStandingData.
    /// </summary>
    private static string[] GetFilterStrings(string sportType)
    {
        // An unrecognised sport name returns this empty array, so no standings columns are shown.
        string[] filterStrings = new string[0];

        switch (sportType)
        {
            case "Soccer":
                filterStrings = new string[]{"matchesTotal", "pointsTotal", "winTotal", "drawTotal", "lossTotal", "goalDiffTotal"};

                break;

            case "Football":
                filterStrings = new string[] { "winTotal", "lossTotal", "drawTotal", "pctTotal", "streak"};

                break;

            case "Baseball":
                filterStrings = new string[] { "winTotal", "lossTotal", "pctTotal", "gb", "winHome-lossHome", "winAway-lossAway" };

                break;

            case "Basketball":
                filterStrings = new string[] { "winTotal+lossTotal", "streak", "winTotal", "lossTotal" };

                break;

            case "Ice Hockey":
                filterStrings = new string[] {"matchesTotal", "winTotal", "winOverTimeTotal", "lossNOTTotal", "lossOverTimeTotal",  "goalsForTotal"};

                break;

        }

        return filterStrings;
    }

    /// <summary>
    /// Fills two last-games lists, one for the selected match's home team and one for its away
    /// team, newest match first.
    /// </summary>
    private void CreateLastGames()
    {
        MatchModel selectedMatch = RoomDetailsModel.SelectedRoomModel.RoomMatch;
        int homeTeamId = selectedMatch.HomeTeam.TeamId;
        int awayTeamId = selectedMatch.AwayTeam.TeamId;


        // Sorting by date descending puts the most recent match at the top of each list.
        List<StatsMatchModel> homeMatches = ExtendedMatchModel.HomeLastMatches.OrderByDescending(m => m.DateOfMAtch).ToList();
        List<StatsMatchModel> awayMatches = ExtendedMatchModel.AwayLastMatches.OrderByDescending(m => m.DateOfMAtch).ToList();
        // The section is shown when at least one side has past matches. If either list is empty,
        // its container simply stays empty.
        bool hasAnyData = homeMatches.Count != 0 || awayMatches.Count != 0;
        RoomDetailsModel.RoomDetailsView.LastGameSetActive(hasAnyData);
        string sportType = selectedMatch.MatchSport.SportName;

        if (!hasAnyData)
            return;

        foreach (StatsMatchModel match in homeMatches)
        {
            DateTime date = match.DateOfMAtch;
            int teamOneScore;
            int teamTwoScore;
            var teamOneFirstShirtColor = Helpers.ColorConvertor.RGBFromString(match.HomeTeam.HomeTeamShirt.HexZoneA);
            var teamOneSecondShirtColor = Helpers.ColorConvertor.RGBFromString(match.HomeTeam.HomeTeamShirt.HexZoneB);
            var teamOneThirdShirtColor = Helpers.ColorConvertor.RGBFromString(match.HomeTeam.HomeTeamShirt.HexZoneC);
            var teamTwoFirstShirtColor = Helpers.ColorConvertor.RGBFromString(match.HomeTeam.AwayTeamShirt.HexZoneA);
            var teamTwoSecondShirtColor = Helpers.ColorConvertor.RGBFromString(match.HomeTeam.AwayTeamShirt.HexZoneB);
            var teamTwoThirdShirtColor = Helpers.ColorConvertor.RGBFromString(match.HomeTeam.AwayTeamShirt.HexZoneC);

            // Scores are oriented to the selected home team. For example, with home team id 5, a
            // past match with home id 7, away id 5 and a 2–1 score gives teamOneScore 1 and
            // teamTwoScore 2.
            if (homeTeamId == match.HomeTeam.TeamId)
            {
                teamOneScore = match.HomeScore;
                teamTwoScore = match.AwayScore;
            }
            else
            {
                teamOneScore = match.AwayScore;
                teamTwoScore = match.HomeScore;
            }

            string teamOneName = string.IsNullOrEmpty(match.HomeTeam.Abbreviation) ? match.HomeTeam.TeamName : match.HomeTeam.Abbreviation;
            string teamTwoName = string.IsNullOrEmpty(match.AwayTeam.Abbreviation) ? match.AwayTeam.TeamName : match.AwayTeam.Abbreviation;
            // Home-team rows go to HomeGamesContainer with HomeScrollLastGames. The away loop
            // below mirrors this using the away containers.
            LastGameView view = GetItemFromPool(RoomDetailsModel.RoomDetailsView.HomeGamesContainer);
            view.SetScroll(RoomDetailsModel.RoomDetailsView.ScrollView, RoomDetailsModel.RoomDetailsView.HomeScrollLastGames);
            view.FillContent(date, teamOneScore, teamTwoScore, teamOneFirstShirtColor, teamOneSecondShirtColor, teamOneThirdShirtColor, teamTwoFirstShirtColor, teamTwoSecondShirtColor, teamTwoThirdShirtColor, teamOneName, teamTwoName, sportType);
        }

        foreach (StatsMatchModel match in awayMatches)
        {
            DateTime date = match.DateOfMAtch;
            int teamOneScore;
            int teamTwoScore;
            var teamOneFirstShirtColor = Helpers.ColorConvertor.RGBFromString(match.AwayTeam.HomeTeamShirt.HexZoneA);
            var teamOneSecondShirtColor = Helpers.ColorConvertor.RGBFromString(match.AwayTeam.HomeTeamShirt.HexZoneB);
            var teamOneThirdShirtColor = Helpers.ColorConvertor.RGBFromString(match.AwayTeam.HomeTeamShirt.HexZoneC);
            var teamTwoFirstShirtColor = Helpers.ColorConvertor.RGBFromString(match.AwayTeam.AwayTeamShirt.HexZoneA);
            var teamTwoSecondShirtColor = Helpers.ColorConvertor.RGBFromString(match.AwayTeam.AwayTeamShirt.HexZoneB);
            var teamTwoThirdShirtColor = Helpers.ColorConvertor.RGBFromString(match.AwayTeam.AwayTeamShirt.HexZoneC);
            // Same orientation as the home loop, but relative to the selected match's away team
            // id.
            if (awayTeamId == match.HomeTeam.TeamId)
            {
                teamOneScore = match.HomeScore;
                teamTwoScore = match.AwayScore;
            }
            else
            {
                teamOneScore = match.AwayScore;
                teamTwoScore = match.HomeScore;
            }

            string teamOneName = string.IsNullOrEmpty(match.HomeTeam.Abbreviation) ? match.HomeTeam.TeamName : match.HomeTeam.Abbreviation;
            string teamTwoName = string.IsNullOrEmpty(match.AwayTeam.Abbreviation) ? match.AwayTeam.TeamName : match.AwayTeam.Abbreviation;
            LastGameView view = GetItemFromPool(RoomDetailsModel.RoomDetailsView.AwayGamesContainer);
            view.SetScroll(RoomDetailsModel.RoomDetailsView.ScrollView, RoomDetailsModel.RoomDetailsView.AwayScrollLastGames);
            view.FillContent(date, teamOneScore, teamTwoScore, teamOneFirstShirtColor, teamOneSecondShirtColor, teamOneThirdShirtColor, teamTwoFirstShirtColor, teamTwoSecondShirtColor, teamTwoThirdShirtColor, teamOneName, teamTwoName, sportType);
        }

        RoomDetailsModel.RoomDetailsView.SetSportTypeSpriteLastGames(selectedMatch.MatchSport.SportName);
    }

    /// <summary>
    /// Fills the head-to-head list. Visibility and the sport sprite are set before the empty check,
    /// so the sprite is updated even when the section is hidden.
    /// </summary>
    private void CreateHeadToHead()
    {
        List<StatsMatchModel> headToheadData = ExtendedMatchModel.HeadToHead;
        bool hasData = headToheadData.Count != 0;
        RoomDetailsModel.RoomDetailsView.HeadToHeadSetActive(hasData);
        RoomDetailsModel.RoomDetailsView.SetSportTypeSpriteHeadToHead(RoomDetailsModel.SelectedRoomModel.RoomMatch.MatchSport.SportName);

        if (!hasData)
            return;

        foreach (StatsMatchModel match in headToheadData)
        {
            // Items are created in feed order; no sorting is applied here.
            var view = GetItemFromPool();
            view.SetScroll(RoomDetailsModel.RoomDetailsView.ScrollView, RoomDetailsModel.RoomDetailsView.HeadToHeadScroll);
            // The selected match's home team id is passed alongside each past match's home team id
            // for the item view to use.
            view.PopulateItemWithData(RoomDetailsModel.SelectedRoomModel.RoomMatch.HomeTeam.TeamId, match.DateOfMAtch, match.HomeTeam.TeamId, match.HomeScore, match.AwayScore,
                match.HomeTeam.TeamName, match.AwayTeam.TeamName,
                match.HomeTeam.HomeTeamShirt, match.AwayTeam.AwayTeamShirt,
                RoomDetailsModel.SelectedRoomModel.RoomMatch.MatchSport.SportName);
        }
    }

    /// <summary>
    /// Builds the two line-up columns. The section is shown only when both teams list at least
    /// TEAM_MIN_COUNT athletes.
    /// </summary>
    private void CreateTeam()
    {
        // With 5 home and 11 away athletes, for example, the whole section is hidden and nothing
        // is taken from the pools.
        if (ExtendedMatchModel.HomeAthletes.Count < TEAM_MIN_COUNT || ExtendedMatchModel.AwayAthletes.Count < TEAM_MIN_COUNT)
        {
            RoomDetailsModel.RoomDetailsView.TeamSetActive(false);
            return;
        }
        else
        {
            RoomDetailsModel.RoomDetailsView.TeamSetActive(true);
        }
        MatchModel selectedMatch = RoomDetailsModel.SelectedRoomModel.RoomMatch;
        List<AthleteModel> athletesLeft = ExtendedMatchModel.HomeAthletes;
        List<AthleteModel> athletesRight = ExtendedMatchModel.AwayAthletes;
        // Every home athlete row uses the home team's home-shirt colours; away rows use the away
        // team's away-shirt colours.
        var teamOneFirstShirtColor = Helpers.ColorConvertor.RGBFromString(selectedMatch.HomeTeam.HomeTeamShirt.HexZoneA);
        var teamOneSecondShirtColor = Helpers.ColorConvertor.RGBFromString(selectedMatch.HomeTeam.HomeTeamShirt.HexZoneB);
        var teamOneThirdShirtColor = Helpers.ColorConvertor.RGBFromString(selectedMatch.HomeTeam.HomeTeamShirt.HexZoneC);
        string sportType = selectedMatch.MatchSport.SportName;

        foreach (AthleteModel athlete in athletesLeft)
        {
            AthleteView view = GetItemFromPool(PoolTeamLeft, RoomDetailsModel.RoomDetailsView.TeamLeftContainer);
            // Display name is first and last name joined by one space.
            string name = athlete.FirstName + " " + athlete.LastName;
            view.SetScroll(RoomDetailsModel.RoomDetailsView.ScrollView, RoomDetailsModel.RoomDetailsView.HomeScroll);
            view.FillContent(name, athlete.ShirtNumber, teamOneFirstShirtColor, teamOneSecondShirtColor, teamOneThirdShirtColor, sportType);
        }

        var teamTwoFirstShirtColor = Helpers.ColorConvertor.RGBFromString(selectedMatch.AwayTeam.AwayTeamShirt.HexZoneA);
        var teamTwoSecondShirtColor = Helpers.ColorConvertor.RGBFromString(selectedMatch.AwayTeam.AwayTeamShirt.HexZoneB);
        var teamTwoThirdShirtColor = Helpers.ColorConvertor.RGBFromString(selectedMatch.AwayTeam.AwayTeamShirt.HexZoneC);

        foreach (AthleteModel athlete in athletesRight)
        {
            AthleteView view = GetItemFromPool(PoolTeamRight, RoomDetailsModel.RoomDetailsView.TeamRightContainer);
            string name = athlete.FirstName + " " + athlete.LastName;
            view.SetScroll(RoomDetailsModel.RoomDetailsView.ScrollView, RoomDetailsModel.RoomDetailsView.AwayScroll);
            view.FillContent(name, athlete.ShirtNumber, teamTwoFirstShirtColor, teamTwoSecondShirtColor, teamTwoThirdShirtColor, sportType);
        }

        // Toggles the "not available" labels: the general one only when both lists are empty, and
        // the per-side one when only that side is empty.
        if (athletesRight.Count == 0 && athletesLeft.Count == 0)
        {
            RoomDetailsModel.RoomDetailsView.SetActiveLabelStatisticsNotAvailable(true);
            RoomDetailsModel.RoomDetailsView.SetActiveRightTeamDataIsNotAvailable(false);
            RoomDetailsModel.RoomDetailsView.SetActiveLeftTeamDataIsNotAvailable(false);
        }
        else if (athletesRight.Count == 0 && athletesLeft.Count != 0)
        {
            RoomDetailsModel.RoomDetailsView.SetActiveLabelStatisticsNotAvailable(false);
            RoomDetailsModel.RoomDetailsView.SetActiveRightTeamDataIsNotAvailable(true);
            RoomDetailsModel.RoomDetailsView.SetActiveLeftTeamDataIsNotAvailable(false);
        }
        else if (athletesRight.Count != 0 && athletesLeft.Count == 0)
        {
            RoomDetailsModel.RoomDetailsView.SetActiveLabelStatisticsNotAvailable(false);
            RoomDetailsModel.RoomDetailsView.SetActiveRightTeamDataIsNotAvailable(false);
            RoomDetailsModel.RoomDetailsView.SetActiveLeftTeamDataIsNotAvailable(true);
        }
        else// athletesRight.Count != 0 && athletesLeft.Count != 0
        {
            RoomDetailsModel.RoomDetailsView.SetActiveLabelStatisticsNotAvailable(false);
            RoomDetailsModel.RoomDetailsView.SetActiveRightTeamDataIsNotAvailable(false);
            RoomDetailsModel.RoomDetailsView.SetActiveLeftTeamDataIsNotAvailable(false);
        }

        RoomDetailsModel.RoomDetailsView.SetSportTypeSpriteTeam(sportType);

    }

    /// <summary>
    /// Takes an athlete row from the given pool and parents it under the given container. The left
    /// and right line-ups share this helper with different pools.
    /// </summary>
    private AthleteView GetItemFromPool(IPool<GameObject> pool, Transform parent)
    {
        GameObject obj = pool.GetInstance();
        AthleteView athleteView = obj.GetComponent<AthleteView>();
        if (athleteView == null)
        {
            athleteView = obj.AddComponent<AthleteView>();
            athleteView.Init();
        }
        Transform objTransform = athleteView.Transform;
        objTransform.parent = parent;
        objTransform.localPosition = Vector3.zero;
        objTransform.localRotation = Quaternion.identity;
        objTransform.localScale = Vector3.one;
        obj.SetActive(true);
        return athleteView;
    }

    /// <summary>
    /// Head-to-head variant of the pooling pattern; rows go under HeadToHeadContainer.
    /// </summary>
    private HeadToHeadItemView GetItemFromPool()
    {
        GameObject obj = poolHeadToHead.GetInstance();
        HeadToHeadItemView itemView = obj.GetComponent<HeadToHeadItemView>();
        if (itemView == null)
        {
            itemView = obj.AddComponent<HeadToHeadItemView>();
            itemView.Init();
        }
        Transform objTransform = itemView.transform;
        objTransform.parent = RoomDetailsModel.RoomDetailsView.HeadToHeadContainer;
        objTransform.localPosition = Vector3.zero;
        objTransform.localRotation = Quaternion.identity;
        objTransform.localScale = Vector3.one;
        obj.SetActive(true);
        return itemView;
    }

    /// <summary>
    /// Last-games variant of the pooling pattern. The caller passes the home or away container.
    /// </summary>
    private LastGameView GetItemFromPool(Transform parent)
    {
        GameObject obj = poolLastGames.GetInstance();
        LastGameView gameView = obj.GetComponent<LastGameView>();
        if (gameView == null)
        {
            gameView = obj.AddComponent<LastGameView>();
            gameView.Init();
        }
        Transform objTransform = gameView.Transform;
        objTransform.parent = parent;
        objTransform.localPosition = Vector3.zero;
        objTransform.localRotation = Quaternion.identity;
        objTransform.localScale = Vector3.one;
        obj.SetActive(true);
        return gameView;
    }
}
