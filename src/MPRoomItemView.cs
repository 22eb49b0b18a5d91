/*
 * Drives one row of a multiplayer room list: it finds its child widgets by fixed names, then fills
 * them from a room model. Init must run before any other member, because every setter writes
 * through the widget references that FindUiElements caches, and the click hookup needs the trigger
 * it finds. FillItemWithData is the main entry point; it stores the room and match ids, then
 * writes the bettor counts, team names, stadium, status icon, score area and flags. Clicks on the
 * row go out through OnClickSignal, and SetActiveCheckMatch separately restyles the three bettor
 * columns to mark one chosen side.
 */
using UnityEngine;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using GameEnums;

public class MPRoomItemView : View
{
    /// <summary>
    /// Sprite names looked up in the status icon's atlas; SetStatus picks one for each listed match
    /// status.
    /// </summary>
    private const string SPRITE_LIVE = "live";
    private const string SPRITE_PAUSED = "paused";
    private const string SPRITE_OVERTIME = "overtime";
    private const string SPRITE_ENDED = "ended";

	private Transform _timerContainer;
	private Transform _scoreContainer;
	private UILabel _stadiumName;
    private UILabel _homeTeam;
	private UILabel _awayTeam;
    private UILabel _homeScore;
    private UILabel _awayScore;
    private UILabel _homeBetters;
    private UILabel _drawBetters;
    private UILabel _awayBetters;
    private UISprite _homeTeamSprite;
	private UISprite _awayTeamSprite;
	private UISprite _sportTypeSprite1;
	private UISprite _sportTypeSprite2;
    private UISprite _homeUserSprite;
    private UISprite _drawUserSprite;
    private UISprite _awayUserSprite;
	private UISprite _stakeSprite;
    private GameObject _homeCheckUser;
    private GameObject _drawCheckUser;
    private GameObject _awayCheckUser;
	private UILabel _timerOffLabel;
    private UILabel _timerLiveLabel;
	private UISprite _matchStatusIcon;
    private UIEventTrigger _triger;
    private TennisScoreView _tennisScoreView;
    private GameObject _stadiumLabel;

    public Signal OnClickSignal = new Signal();

	internal MatchTimer timer = new MatchTimer();
	internal Signal<MatchModel> InternalUpdateScoreSignal = new Signal<MatchModel>();

	/// <summary>
	/// Set in FindUiElements to this component's own gameObject, so it stays null until Init runs.
	/// </summary>
	public GameObject GameObject { get; private set; }

	/// <summary>
	/// Copied from the room model in FillItemWithData; it stays 0 until then, just as RoomId stays
	/// null.
	/// </summary>
	public int MatchId { get; private set; }

    public string RoomId { get; internal set; }

	internal MatchModel matchModel;

    internal void Init()
    {
		FindUiElements();
        SubscribeToOnClickButtons();
    }

	/// <summary>
	/// Writes the same text to both the pre-match timer label and the live label, so whichever
	/// container is active shows it.
	/// </summary>
	internal void SetTimers(string time)
	{
        _timerOffLabel.text = time;
        _timerLiveLabel.text = time;
	}

	/// <summary>
	/// Clears the status icon and the live time text but leaves the label's active state unchanged.
	/// </summary>
	internal void DisableLiveTimer()
	{
		_matchStatusIcon.spriteName = string.Empty;
        _timerLiveLabel.text = string.Empty;
	}

	/// <summary>
	/// Caches every widget by its path under the row. A renamed or missing child makes FindChild
	/// return null, and the following GetComponent or gameObject access then throws, so the row
	/// hierarchy must match these names.
	/// </summary>
	private void FindUiElements()
	{
        GameObject = gameObject;
        _triger = GetComponent<UIEventTrigger>();

		Transform flag = transform.FindChild("Flag");
		_timerContainer = flag.FindChild("TimeContainer");
		_scoreContainer = flag.FindChild("ScoreContainer");
		_stadiumName = flag.FindChild("NameStadiumLabel").GetComponent<UILabel>();
		_stadiumLabel = flag.FindChild("StadiumLabel").gameObject;
	
		Transform teamsContainer  = transform.FindChild("TeamsContainer");
		Transform homeTeam = teamsContainer.FindChild("HomeTeam");
		Transform awayTeam = teamsContainer.FindChild("AwayTeam");
		_homeTeamSprite = homeTeam.GetComponent<UISprite>();
		_awayTeamSprite = awayTeam.GetComponent<UISprite>();
		_homeTeam = homeTeam.FindChild("TeamName").GetComponent<UILabel>();
		_awayTeam = awayTeam.FindChild("TeamName").GetComponent<UILabel>();
		_sportTypeSprite1 = flag.FindChild("SportSprite1").GetComponent<UISprite>();
		_sportTypeSprite2 = flag.FindChild("SportSprite2").GetComponent<UISprite>();
        _homeScore = _scoreContainer.FindChild("HomeScore").GetComponent<UILabel>();
        _awayScore = _scoreContainer.FindChild("AwayScore").GetComponent<UILabel>();
        _timerLiveLabel = _scoreContainer.FindChild("TimeLiveLabel").GetComponent<UILabel>();
            
		Transform bettersContainer = transform.FindChild("BettersContainer");
		_homeBetters = bettersContainer.FindChild("HomeBetters").GetComponent<UILabel>();
        _drawBetters = bettersContainer.FindChild("DrawBetters").GetComponent<UILabel>();
        _awayBetters = bettersContainer.FindChild("AwayBetters").GetComponent<UILabel>();
        // Each bettor label has its own CheckUser marker and UserImg icon as children, and
        // SetActiveCheckMatch restyles each group as a unit.
        _homeCheckUser = _homeBetters.transform.FindChild("CheckUser").gameObject;
        _drawCheckUser = _drawBetters.transform.FindChild("CheckUser").gameObject;
        _awayCheckUser = _awayBetters.transform.FindChild("CheckUser").gameObject;
        _homeUserSprite = _homeBetters.transform.FindChild("UserImg").GetComponent<UISprite>();
        _drawUserSprite = _drawBetters.transform.FindChild("UserImg").GetComponent<UISprite>();
        _awayUserSprite = _awayBetters.transform.FindChild("UserImg").GetComponent<UISprite>();

		_timerOffLabel = _timerContainer.FindChild("TimerLabel").GetComponent<UILabel>();
		_matchStatusIcon = _scoreContainer.FindChild("Live").GetComponent<UISprite>();
		_stakeSprite = transform.FindChild("StakeImage").GetComponent<UISprite>();

        _tennisScoreView = flag.transform.FindChild("TennisScoreContainer").GetComponent<TennisScoreView>();
	}

	/// <summary>
	/// NotStarted blanks the icon; a status not listed here falls through and leaves the previous
	/// sprite in place.
	/// </summary>
	internal void SetStatus(MatchStatusEnum status)
	{
		switch(status)
		{
			case MatchStatusEnum.NotStarted:
                _matchStatusIcon.spriteName = string.Empty;
				break;
			case MatchStatusEnum.Live:
                _matchStatusIcon.spriteName = SPRITE_LIVE;
				break;
			case MatchStatusEnum.Paused:
                _matchStatusIcon.spriteName = SPRITE_PAUSED;
				break;
			case MatchStatusEnum.Overtime:
                _matchStatusIcon.spriteName = SPRITE_OVERTIME;
				break;
			case MatchStatusEnum.Ended:
                _matchStatusIcon.spriteName = SPRITE_ENDED;
				break;
		}
    }

    /// <summary>
    /// Chooses one of three display modes. A match that is not live shows the timer container and
    /// hides the score and tennis parts. A live match whose sportType is exactly "Tennis"
    /// (case-sensitive) shows only the tennis view and passes it the match id. Any other live sport
    /// shows the score container with both scores as text, e.g. 2 and 1 become "2" and "1".
    /// </summary>
    internal void FillScoreContainer(bool isLive, int homeScore, int awayScore, string setScore, string sportType, int matchId)
	{
        // The live time label is visible only for live matches, and its text is reset on every
        // fill until SetTimers writes a real time.
        _timerLiveLabel.gameObject.SetActive(isLive);
        _timerLiveLabel.text = "00\"00'";

        if(isLive) {

            if (sportType == "Tennis")
            {
                ShowTennisScoreContainer();
                _tennisScoreView.SetMatchId(matchId);
            }
            else
            {
                ShowScoreLabel();
                _homeScore.text = homeScore.ToString();
                _awayScore.text = awayScore.ToString();
            }
        } else {
			ShowTimerLabel();
		}
    }

    /// <summary>
    /// Every click on the row's event trigger dispatches OnClickSignal, which carries no arguments.
    /// </summary>
    private void SubscribeToOnClickButtons()
    {
        _triger.onClick.Add(new EventDelegate(OnClickSignal.Dispatch));
    }

    /// <summary>
    /// Resets all three bettor columns to their unselected look: markers hidden, each label and its
    /// user icon tinted with the column colour, and each label placed at a fixed x offset.
    /// </summary>
    private void SetDeactivateAllMatches()
    {
        Color blue = new Color(0.31f, 0.62f, 0.97f);
        Color orange = new Color(1, 0.68f, 0.14f);
        Color red = new Color(0.89f, 0.47f, 0.43f);

        _homeCheckUser.SetActive(false);
        _homeBetters.color = _homeUserSprite.color = blue;
        _homeBetters.transform.localPosition = new Vector3(-121, 0);
        _drawCheckUser.SetActive(false);
        _drawBetters.color = _drawUserSprite.color = orange;
        _drawBetters.transform.localPosition = new Vector3(16, 0);
        _awayCheckUser.SetActive(false);
        _awayBetters.color = _awayUserSprite.color = red;
        _awayBetters.transform.localPosition = new Vector3(149, 0);
    }

    /// <summary>
    /// Clears all columns first, so only the chosen side stays highlighted; a side other than Home,
    /// Draw or Away leaves all three unselected. The chosen column turns white, shows its marker
    /// and shifts: Draw moves from x 16 to 26, Home from -121 to -114, Away from 149 to 138.
    /// </summary>
    public void SetActiveCheckMatch(SelectedOddSideEnum sideOdd)
    {
        SetDeactivateAllMatches();
        switch (sideOdd)
        {
            case SelectedOddSideEnum.Home:
                _homeCheckUser.SetActive(true);
                _homeBetters.color = _homeUserSprite.color = Color.white;;
                _homeBetters.transform.localPosition = new Vector3(-114, 0);
                break;
            case SelectedOddSideEnum.Draw:
                _drawCheckUser.SetActive(true);
                _drawBetters.color = _drawUserSprite.color = Color.white;
                _drawBetters.transform.localPosition = new Vector3(26, 0);
                break;
            case SelectedOddSideEnum.Away:
                _awayCheckUser.SetActive(true);
                _awayBetters.color = _awayUserSprite.color = Color.white;
                _awayBetters.transform.localPosition = new Vector3(138, 0);
                break;
        }
    }

    /// <summary>
    /// The country ids arrive apart from the room model and become the flag sprite names as decimal
    /// text, e.g. id 42 selects sprite "42". The match and its HomeTeam, AwayTeam and MatchSport
    /// are used without null checks.
    /// </summary>
    public void FillItemWithData(MultiplayerRoomModel roomModel, int homeCountryId, int awayCountryId)
    {
        RoomId = roomModel.RoomId;
        MatchId = roomModel.RoomMatchId;

        FillBettersInRoom(roomModel.HomeCount, roomModel.DrawCount, roomModel.AwayCount);
        MatchModel match = roomModel.RoomMatch;

        _homeTeam.text = match.HomeTeam.TeamName;
        _awayTeam.text = match.AwayTeam.TeamName;       
        SetStadiumName(match.Stadium);
        SetStatus(match.Status);       
        FillScoreContainer(match.IsLive, match.HomeScore, match.AwayScore, match.SetScore, match.MatchSport.SportName, match.MatchId);

        _homeTeamSprite.spriteName = homeCountryId.ToString();
        _awayTeamSprite.spriteName = awayCountryId.ToString();
    }

    /// <summary>
    /// A null or empty name hides both the caption object and the name label, so the row does not
    /// show an empty caption.
    /// </summary>
    private void SetStadiumName(string stadiumName)
    {
        if (string.IsNullOrEmpty(stadiumName))
        {
            _stadiumLabel.SetActive(false);
            _stadiumName.gameObject.SetActive(false);
        }
        else
        {
            _stadiumLabel.SetActive(true);
            _stadiumName.gameObject.SetActive(true);
            _stadiumName.text = stadiumName;
        }
    }

    /// <summary>
    /// Builds the sprite name from the enum member's name plus "Bar", e.g. a member X selects
    /// sprite "XBar", so the atlas sprites must follow that pattern.
    /// </summary>
    public void SetStakeImage(RoomStakeTypeEnum stakeType)
    {
        _stakeSprite.spriteName = stakeType.ToString() + "Bar";
    }

    /// <summary>
    /// Only the first sport sprite's atlas is checked, yet the result goes to both sprites, so both
    /// must share that atlas. A name missing from it sets both sprites to empty rather than to an
    /// unknown sprite.
    /// </summary>
    public void SetSportImages(string sportName, string spriteName)
    {
        UISpriteData sprite = _sportTypeSprite1.atlas.GetSprite(spriteName);

        if (sprite != null)
        {
            SetSportSprites(spriteName);
        }
        else
        {
            SetSportSprites(String.Empty);
        }
    }

    private void SetSportSprites(string spriteName)
    {
        _sportTypeSprite1.spriteName = spriteName;
        _sportTypeSprite2.spriteName = spriteName;
        UpdateSprite(_sportTypeSprite1);
        UpdateSprite(_sportTypeSprite2);
    }

    /// <summary>
    /// MakePixelPerfect resizes the widget to the sprite's native size and can also reset the
    /// transform scale; saving and restoring localScale keeps the authored scale while the new size
    /// takes effect.
    /// </summary>
    private void UpdateSprite(UISprite sprite)
    {
        Vector3 scale = sprite.transform.localScale;
        sprite.MakePixelPerfect();
        sprite.transform.localScale = scale;
    }

    /// <summary>
    /// Public, so the counts can be refreshed without refilling the whole row.
    /// </summary>
    public void FillBettersInRoom(int homeBetters, int drawBetters, int awayBetters)
	{
        _homeBetters.text = homeBetters.ToString();
        _drawBetters.text = drawBetters.ToString();
        _awayBetters.text = awayBetters.ToString(); 
	}

    /// <summary>
    /// These three helpers keep the display modes exclusive: each one sets the timer container,
    /// score container, status icon and tennis view so that only one display is visible.
    /// </summary>
    private void ShowTimerLabel()
	{
        _timerContainer.gameObject.SetActive (true);
        _scoreContainer.gameObject.SetActive(false);
        _matchStatusIcon.gameObject.SetActive(false);
        HideTennisScore();
	}

    private void ShowScoreLabel()
	{
        _timerContainer.gameObject.SetActive (false);
        _scoreContainer.gameObject.SetActive(true);
        _matchStatusIcon.gameObject.SetActive(true);
        HideTennisScore();
    }

    private void ShowTennisScoreContainer()
    {
        _timerContainer.gameObject.SetActive(false);
        _scoreContainer.gameObject.SetActive(false);
        _matchStatusIcon.gameObject.SetActive(false);
        _tennisScoreView.Show();
    }

    private void HideTennisScore()
    {
        _tennisScoreView.Hide();
    }
}
