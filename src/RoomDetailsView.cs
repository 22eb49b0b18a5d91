/*
 * Drives a match-room detail screen built on NGUI widgets and StrangeIoC signals and pools. Init
 * finds every widget once by child name, sizes the swipeable pages to the screen width, wires
 * clicks to signals, and hides the object a tenth of a second later. Callers fill the screen
 * through setters for match data, bank, stake, score and the people meter. They also switch
 * information pages on or off; SetActivePage keeps the _pages list in step with the wrap content's
 * children, and OnCenter maps the centered page back to a slider index. List pages take rows from
 * injected pools, so each Clear method returns rows to their pool and detaches them before the
 * page is refilled.
 */
using System;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using strange.extensions.pool.api;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// Every widget field stays null until Init runs, so Init must be called before any other member.
/// </summary>
public class RoomDetailsView : View
{
	/// <summary>
	/// Sprite names for the status badge, chosen in SetStatus; the not-started entry is empty, so
	/// that state shows no badge image.
	/// </summary>
	private const string MATCH_LIVE = "live";
	private const string MATCH_NOT_STARTED = "";
	private const string MATCH_PAUSED = "paused";
	private const string MATCH_OVERTIME = "overtime";
	private const string MATCH_ENDED = "ended";

	/// <summary>
	/// Trigger on the back button; SetEvents routes its click to BackClicked.
	/// </summary>
	private UIEventTrigger _backTriger;
	private UILabel _leagueLabel;
	private UILabel _homeTeamLabel;
	private UILabel _awayTeamLabel;
	private GameObject _timerContainer;
	private GameObject _scoreContainer;
	private UILabel _timerOffLabel;
	private UILabel _timerLiveLabel;
	private UILabel _stadiumName;
	private UILabel _homeScoreLabel;
	private UILabel _awayScoreLabel;
	private UISprite _statusSprite;
	private UIWidget _peopleMeter;
	private UISprite _homeCountSprite;
	private UISprite _drawCountSprite;
	private UISprite _awayCountSprite;
	private UILabel _homeCountLabel;
	private UILabel _drawCountLabel;
	private UILabel _awayCountLabel;
	private UISprite _homePercentSprite;
	private UISprite _drawPercentSprite;
	private UISprite _awayPercentSprite;
	private UILabel _homePercentLabel;
	private UILabel _drawPercentLabel;
	private UILabel _awayPercentLabel;
	private UILabel _goldInBankLabel;
	private UILabel _ballsInBankLabel;
	private UISprite _homeTeamSprite;
	private UISprite _awayTeamSprite;
	private GameObject _joinContainer;
	/// <summary>
	/// Holds the join price labels; its own sprite is the tooltip whose image tells a public join
	/// from a private one.
	/// </summary>
	private Transform _originalToPayContainer;
	private UILabel _creditsForJoinLabel;
	private UILabel _ballsForJoinLabel;
	private UIButton _joinPublicRoomButton;
	private UIButton _joinPrivateRoomButton;
	private UIButton _rejectPrivateRoomButton;
	private GameObject _toWinContainer;
	private UISprite _toWinSprite;
	private UISprite _stakeSprite;
	private UISprite _originalToPayTooltip;
	private UILabel _roomStackLabel;
	private UILabel _roomBallsLabel;
	private UILabel _goldToWinLabel;
	private UILabel _ballsToWinLabel;
	private Transform _winPanel;
	private UILabel _winPanelCredits;
	private UILabel _winPanelBalls;
	private Transform _losePanel;
	private UILabel _losePanelCredits;
	private UILabel _losePanelBalls;
	private GameObject _stadiumLabel;
	private UIButton _btnOpenWebStream;
	/// <summary>
	/// Both sport sprites always get the same sprite name through SetSportSprites.
	/// </summary>
	private UISprite sportType1Sprite;
	private UISprite sportType2Sprite;
	private UISprite _barSprite;
	private GameObject _buttonShare;
	private UIWrapContent _wrapContent;
	private	UICenterOnChild _centerOnChild;
	private TennisScoreView _tennisScoreView;
	private UIButton _inviteButton;
	private Transform _matchDetails_0;

	/// <summary>
	/// Signals dispatched by the click handlers in SetEvents, for listeners outside the view.
	/// </summary>
	public Signal RejectClicked = new Signal ();
	public Signal BackClicked = new Signal ();
	/// <summary>
	/// Carries whether the win panel is showing and the two team names, as read by FacebookShare.
	/// </summary>
	public Signal<bool, string, string> ShareClicked = new Signal<bool,string,string> ();
	public Signal<SelectedOddSideEnum> BettersClicked = new Signal<SelectedOddSideEnum>();
	public Signal JoinRoom = new Signal();
	/// <summary>
	/// Internal signals raised by the stream and invite buttons, so the handling stays outside this
	/// view.
	/// </summary>
	internal Signal InternalShowWebStreamSignal = new Signal();
	internal Signal InternalInviteButtonPressedSignal = new Signal();
	/// <summary>
	/// Match clock; both FillScoreContainer (for live matches) and CloseView stop it.
	/// </summary>
	internal MatchTimer timer = new MatchTimer ();

	private static Dictionary<string, int> agg;

	/// <summary>
	/// Least width in pixels of each people-meter bar; SetPeopleMeter reserves it three times, once
	/// per bar, so a zero share still shows a sliver.
	/// </summary>
	private readonly int MIN_WIDTH = 2;
	/// <summary>
	/// Height range in pixels for the stake and to-win bars in SetCreditsGraph; the larger amount
	/// always gets the maximum.
	/// </summary>
	private readonly int MIN_HEIGHT_TO_WIN_SPRITE = 55;
	private readonly int MAX_HEIGHT_TO_WIN_SPRITE = 102;

	private Transform _bravestBettersTransform;
	/// <summary>
	/// Bravest-betters page parts; the grid's onReposition resets ScrollBB, so each layout pass
	/// scrolls the list back to its start.
	/// </summary>
	internal Transform ContainerBB;
	internal UIGrid _gridBB;
	private UISprite _sportTypeSpriteBB;
	internal UIScrollView ScrollBB
	{
		get;
		private set;
	}

	/// <summary>
	/// Filled by StrangeIoC property injection, keyed by the named pool constant; rows under the
	/// page's grid are returned here by ClearBravestBetters.
	/// </summary>
	[Inject(PoolConstants.POPUP_INFO_STANDINGS)]
	public IPool<GameObject> poolBB { get; set; }

	// team comparison
	private Transform _teamTransform;
	private UITable _teamLeftTable;
	private UITable _teamRightTable;
	private UISprite _sportTypeSprite;

	// head to head
	private UIGrid _gridHeadToHead;
	private UISprite _sportTypeSpriteHeadToHead;
	private Transform _headToHeadTransform; 
	/// <summary>
	/// Parent of the head-to-head rows; callers add rows under it, and ClearHeadToHead hands them
	/// back to poolHeadToHead.
	/// </summary>
	public Transform HeadToHeadContainer
	{
		get;
		private set;
	}
	public UIScrollView HeadToHeadScroll
	{
		get;
		private set;
	}
	[Inject(PoolConstants.POPUP_INFO_HEAD_TO_HEAD)]
	public IPool<GameObject> poolHeadToHead { get; set; }

	// last games
	private UIGrid _homeGamesGrid;
	private UIGrid _awayGamesGrid;
	private UISprite _sportTypeSpriteLastGames;
	private Transform _lastGamesTransform;
	/// <summary>
	/// Home and away containers each carry their own grid and scroll view, so the two lists lay out
	/// and scroll on their own.
	/// </summary>
	public Transform HomeGamesContainer
	{
		get;
		private set;
	}
	public Transform AwayGamesContainer
	{
		get;
		private set;
	}
	public UIScrollView HomeScrollLastGames
	{
		get;
		private set;
	}
	public UIScrollView AwayScrollLastGames
	{
		get;
		private set;
	}
	[Inject(PoolConstants.POPUP_INFO_LAST_GAMES)]
	public IPool<GameObject> poolLastGames { get; set; }

	// standings
	private UIGrid _gridStandigs;
	/// <summary>
	/// Column header labels found once in Init; SetHeader reuses them in order, so there must be at
	/// least as many as the filter strings it receives.
	/// </summary>
	private UILabel[] _headerLabels;
	private UIGrid _headerGrid;
	private UISprite _sportTypeSpriteStandings;
	private Transform _standingsTransform;
	public Transform StandingsContainer
	{
		get;
		private set;
	}
	public UIScrollView StandingsScroll
	{
		get;
		private set;
	}
	[Inject(PoolConstants.POPUP_INFO_STANDINGS)]
	public IPool<GameObject> poolStandigs { get; set; }

	// else
	internal List<Transform> _pages = new List<Transform> ();
	private GameObject _labelStatisticsNotAvailable;
	private GameObject _leftTeamDataIsNotAvailable;
	private GameObject _rightTeamDataIsNotAvailable;
	internal SliderBar _slider;

	/// <summary>
	/// Cached reference to this object's GameObject, set in Init and used by CloseView to hide the
	/// view.
	/// </summary>
	public GameObject GameObject
	{
		get;
		private set;
	}

	public UIScrollView ScrollView
	{
		get;
		private set;
	}


	/// <summary>
	/// Lookups run in a fixed order: each page transform must be found before its containers, and
	/// all of them before InitSizesOfElements, the table subscriptions and SetEvents, which read
	/// the fields set here.
	/// </summary>
	internal void Init()
	{
		GameObject = gameObject;

		Transform parent = transform;

		ScrollView = parent.FindChild ("InfoScrollView").GetComponent<UIScrollView> ();
		_slider = transform.FindChild ("InfoSlider").GetComponent<SliderBar>();

		// Each page is exactly one screen wide, so a swipe moves one full page.
		_wrapContent = ScrollView.GetComponentInChildren<UIWrapContent> ();
		_wrapContent.itemSize = (int)NGUIScreenSize.Instance.GetScreenWidth();
		_centerOnChild = _wrapContent.GetComponent<UICenterOnChild>();

		// BB Bravest Better
		_bravestBettersTransform = _wrapContent.transform.FindChild ("1_BravestBetters");
		ContainerBB = _bravestBettersTransform.FindChild("Container");
		ScrollBB = ContainerBB.GetComponent<UIScrollView> ();
		_gridBB = ContainerBB.GetComponent<UIGrid>();
		_sportTypeSpriteBB = _bravestBettersTransform.FindChild ("SportTypeSprite").GetComponent<UISprite>();
		// Once the grid lays out its rows, the scroll view snaps back to its start, so a refilled
		// list does not keep the old scroll offset.
		_gridBB.onReposition += ScrollBB.ResetPosition;

		// H2H HeadToHead
		_headToHeadTransform = _wrapContent.transform.FindChild ("3_HeadToHead");
		HeadToHeadContainer = _headToHeadTransform.FindChild("HeadToHeadContainer");
		HeadToHeadScroll = HeadToHeadContainer.GetComponent<UIScrollView> ();
		_gridHeadToHead = HeadToHeadContainer.GetComponent<UIGrid>();
		_gridHeadToHead.onReposition += HeadToHeadScroll.ResetPosition;
		_sportTypeSpriteHeadToHead = _headToHeadTransform.FindChild ("SportTypeSprite").GetComponent<UISprite>();

		// LG LastGames
		_lastGamesTransform = _wrapContent.transform.FindChild ("4_LastGames");
		HomeGamesContainer = _lastGamesTransform.FindChild("FirstTeamGames");
		AwayGamesContainer = _lastGamesTransform.FindChild("SecondTeamGames");
		_homeGamesGrid = HomeGamesContainer.GetComponent<UIGrid>();
		_awayGamesGrid = AwayGamesContainer.GetComponent<UIGrid>();
		HomeScrollLastGames = HomeGamesContainer.GetComponent<UIScrollView> ();
		AwayScrollLastGames = AwayGamesContainer.GetComponent<UIScrollView> ();
		_homeGamesGrid.onReposition += HomeScrollLastGames.ResetPosition;
		_awayGamesGrid.onReposition += AwayScrollLastGames.ResetPosition;
		_sportTypeSpriteLastGames = _lastGamesTransform.FindChild ("SportTypeSprite").GetComponent<UISprite>();

		// S Standings
		_standingsTransform = _wrapContent.transform.FindChild ("5_Standings");
		StandingsContainer = _standingsTransform.FindChild("StandingsContainer");
		StandingsScroll = StandingsContainer.GetComponent<UIScrollView> ();
		_gridStandigs = StandingsContainer.GetComponent<UIGrid>();
		_gridStandigs.onReposition += StandingsScroll.ResetPosition;
		_headerGrid = _standingsTransform.FindChild("ColumnsGrid").GetComponent<UIGrid>();
		// The labels are taken from the live hierarchy under the header grid.
		_headerLabels = _headerGrid.gameObject.GetComponentsInChildren<UILabel>();
		_sportTypeSpriteStandings = _standingsTransform.FindChild ("SportTypeSprite").GetComponent<UISprite>();

		// T Team
		_teamTransform = _wrapContent.transform.FindChild ("2_Team");
		// Team pages use UITable rather than UIGrid; their ResetPosition hooks are added after
		// InitSizesOfElements, because HomeScroll and AwayScroll are set here first.
		TeamLeftContainer = _teamTransform.FindChild ("LeftTeam");
		TeamRightContainer = _teamTransform.FindChild ("RightTeam");
		HomeScroll = TeamLeftContainer.GetComponent<UIScrollView> ();
		AwayScroll = TeamRightContainer.GetComponent<UIScrollView> ();

		_labelStatisticsNotAvailable = _teamTransform.FindChild ("LabelStatisticsNotAvailable").gameObject;
		_leftTeamDataIsNotAvailable = _teamTransform.FindChild ("LeftTeamDataIsNotAvailable").gameObject;
		_rightTeamDataIsNotAvailable = _teamTransform.FindChild ("RightTeamDataIsNotAvailable").gameObject;
		_sportTypeSprite = _teamTransform.FindChild ("SportTypeSprite").GetComponent<UISprite> ();
		_teamLeftTable = TeamLeftContainer.GetComponent<UITable> ();
		_teamRightTable = TeamRightContainer.GetComponent<UITable> ();


		_backTriger = parent.FindChild ("BackButton").GetComponent <UIEventTrigger> ();
		_leagueLabel = parent.FindChild ("LeagueName").FindChild ("Name").GetComponent <UILabel> ();

		// Header widgets (teams, flag, timers, score) sit directly under this object, outside the
		// swiped pages.
		Transform _MatchDetails = transform.FindChild ("MatchDetails");
		Transform _Teams = _MatchDetails.FindChild ("TeamsContainer");
		Transform _HomeTeam = _Teams.FindChild ("HomeTeam");
		Transform _AwayTeam = _Teams.FindChild ("AwayTeam");
		_homeTeamSprite = _HomeTeam.GetComponent <UISprite> ();
		_awayTeamSprite = _AwayTeam.GetComponent <UISprite> ();
		_homeTeamLabel = _HomeTeam.FindChild ("TeamName").GetComponent <UILabel> ();
		_awayTeamLabel = _AwayTeam.FindChild ("TeamName").GetComponent <UILabel> ();

		Transform _Flag = _MatchDetails.FindChild ("Flag");
		_stadiumName = _Flag.FindChild ("NameStadiumLabel").GetComponent<UILabel> ();
		_stadiumLabel = _Flag.FindChild ("StadiumLabel").gameObject;
		_timerLiveLabel = _Flag.FindChild ("TimerLiveLabel").GetComponent <UILabel> ();
		Transform _Time = _Flag.FindChild ("TimeContainer");
		Transform _Score = _Flag.FindChild ("ScoreContainer");
		
		_timerContainer = _Time.gameObject;
		_timerOffLabel = _Time.FindChild ("TimerLabel").GetComponent <UILabel> ();
		_scoreContainer = _Score.gameObject;
		_homeScoreLabel = _Score.FindChild ("HomeScore").GetComponent<UILabel> ();
		_awayScoreLabel = _Score.FindChild ("AwayScore").GetComponent<UILabel> ();
		_statusSprite = _Flag.FindChild ("Live").GetComponent<UISprite> ();

		// The match details page is the one CenterOnStart centers on; the people meter, bank,
		// join, to-win and win/lose widgets all live under it.
		_matchDetails_0 = _wrapContent.transform.FindChild ("0_MatchDetails");

		#region peopleMeter
		Transform PeopleMeter = _matchDetails_0.FindChild ("PeopleMeter");
		_peopleMeter = PeopleMeter.GetComponent<UIWidget> ();

		Transform HomeCountPeople = PeopleMeter.FindChild ("HomeCountPeople");
		_homeCountSprite = HomeCountPeople.GetComponent <UISprite> ();
		_homeCountLabel = HomeCountPeople.FindChild ("Count").GetComponent <UILabel> ();
		Transform DrawCountPeople = PeopleMeter.FindChild ("DrawCountPeople");
		_drawCountSprite = DrawCountPeople.GetComponent <UISprite> ();
		_drawCountLabel = DrawCountPeople.FindChild ("Count").GetComponent <UILabel> ();
		Transform AwayCountPeople = PeopleMeter.FindChild ("AwayCountPeople");
		_awayCountSprite = AwayCountPeople.GetComponent <UISprite> ();
		_awayCountLabel = AwayCountPeople.FindChild ("Count").GetComponent <UILabel> ();
		
		Transform HomePercentPeople = PeopleMeter.FindChild ("HomePercentPeople");
		_homePercentSprite = HomePercentPeople.GetComponent <UISprite> ();
		_homePercentLabel = HomePercentPeople.FindChild ("Label").GetComponent <UILabel> ();
		Transform DrawPercentPeople = PeopleMeter.FindChild ("DrawPercentPeople");
		_drawPercentSprite = DrawPercentPeople.GetComponent <UISprite> ();
		_drawPercentLabel = DrawPercentPeople.FindChild ("Label").GetComponent <UILabel> ();
		Transform AwayPercentPeople = PeopleMeter.FindChild ("AwayPercentPeople");
		_awayPercentSprite = AwayPercentPeople.GetComponent <UISprite> ();
		_awayPercentLabel = AwayPercentPeople.FindChild ("Label").GetComponent <UILabel> ();
		#endregion

		#region prize
		Transform prize = _matchDetails_0.FindChild("BankForMatch");

		_goldInBankLabel = prize.FindChild("CountCoints").GetComponent<UILabel>();
		_ballsInBankLabel = prize.FindChild("CountBalls").GetComponent<UILabel>();
		#endregion

		#region joinOnRoomContainer
		Transform joinOnRoomContainer = _matchDetails_0.FindChild("JoinContainer");

		_joinContainer = joinOnRoomContainer.gameObject;
		_originalToPayContainer = joinOnRoomContainer.FindChild("OriginalToPay");
		_originalToPayTooltip = _originalToPayContainer.GetComponent<UISprite>();
		_creditsForJoinLabel = _originalToPayContainer.FindChild("Credits").GetComponent<UILabel>();
		_ballsForJoinLabel = _originalToPayContainer.FindChild("Balls").GetComponent<UILabel>();

		_joinPublicRoomButton = joinOnRoomContainer.FindChild("JoinPublicRoomButton").GetComponent<UIButton>();
		_joinPrivateRoomButton = joinOnRoomContainer.FindChild("JoinPrivateRoomButton").GetComponent<UIButton>();
		_rejectPrivateRoomButton = joinOnRoomContainer.FindChild("RejectPrivateRoomButton").GetComponent<UIButton>();
		#endregion

		#region toWinContainer
		Transform toWinContainer = _matchDetails_0.FindChild("ToWinContainer");
		_toWinContainer = toWinContainer.gameObject;
		Transform stakeSprite = toWinContainer.FindChild("StakeSprite");
		_stakeSprite = stakeSprite.GetComponent<UISprite>();
		Transform stackLabels = stakeSprite.FindChild("Labels");
		_roomStackLabel = stackLabels.FindChild("Credits").GetComponent<UILabel>();
		_roomBallsLabel = stackLabels.FindChild("Balls").GetComponent<UILabel>();


		Transform toWinSprite = toWinContainer.FindChild("ToWinSprite");
		_toWinSprite = toWinSprite.GetComponent<UISprite>();
		Transform toWinLabels = toWinSprite.FindChild("Labels");
		_goldToWinLabel = toWinLabels.FindChild("Credits").GetComponent<UILabel>();
		_ballsToWinLabel = toWinLabels.FindChild("Balls").GetComponent<UILabel>();
		#endregion

		#region WinLose
		_winPanel = _matchDetails_0.FindChild("WinPanel");
		_winPanelBalls = _winPanel.FindChild("BallsValue").GetComponent<UILabel>();
		_winPanelCredits = _winPanel.FindChild("CreditsValue").GetComponent<UILabel>();

		_losePanel = _matchDetails_0.FindChild("LosePanel");
		_losePanelBalls = _losePanel.FindChild("BallsValue").GetComponent<UILabel>();
		_losePanelCredits = _losePanel.FindChild("CreditsValue").GetComponent<UILabel>();

		_buttonShare = _matchDetails_0.FindChild("FacebookShare").gameObject;
		// The stream button is looked up from the root, not under the match details page.
		_btnOpenWebStream = transform.FindChild("btnOpenWebStream").GetComponent<UIButton>();

		_barSprite = _Flag.FindChild("Bar").GetComponent<UISprite>();

		sportType1Sprite = _Flag.FindChild("SportSprite1").GetComponent<UISprite>();
		sportType2Sprite = _Flag.FindChild("SportSprite2").GetComponent<UISprite>();

		#endregion

		// Tennis scores use a separate view that FillScoreContainer shows in place of the plain
		// score container.
		_tennisScoreView = _Flag.transform.FindChild("TennisScoreContainer").GetComponent<TennisScoreView> ();
		_inviteButton = transform.FindChild("InviteButton").GetComponent<UIButton>();

		InitSizesOfElements ();
		_teamLeftTable.onReposition += HomeScroll.ResetPosition;
		_teamRightTable.onReposition += AwayScroll.ResetPosition;
		SetEvents ();
		// Unity's Invoke deactivates the object about 0.1 seconds after Init, so the view starts
		// hidden without switching off the hierarchy at once.
		Invoke ("DisableGO", 0.1f);
	}

	private void DisableGO()
	{
		gameObject.SetActive (false);
	}
		
	/// <summary>
	/// EventDelegate.Set replaces any delegate already on a click list, so calling this twice would
	/// not double the click signals; the onCenter += would still be added twice.
	/// </summary>
	private void SetEvents()
	{
		_centerOnChild.onCenter += OnCenter;
		EventDelegate.Set (_backTriger.onClick, () => {
			BackClicked.Dispatch ();
		});
		
		EventDelegate.Set (_rejectPrivateRoomButton.onClick, () => {
			RejectClicked.Dispatch ();
		});

		// Each people-meter bar carries a UIEventTrigger; the lambda fixes which side is reported
		// to BettersClicked.
		EventDelegate.Set (_homePercentSprite.GetComponent<UIEventTrigger> ().onClick, () => {
			BettersClicked.Dispatch (SelectedOddSideEnum.Home);
		});
		
		EventDelegate.Set (_drawPercentSprite.GetComponent<UIEventTrigger> ().onClick, () => {
			BettersClicked.Dispatch (SelectedOddSideEnum.Draw);
		});
		
		EventDelegate.Set (_awayPercentSprite.GetComponent<UIEventTrigger> ().onClick, () => {
			BettersClicked.Dispatch (SelectedOddSideEnum.Away);
		});

		// Public and private join buttons both raise the same JoinRoom signal; only their
		// visibility differs, set by the join-container methods.
		EventDelegate.Set (_joinPublicRoomButton.onClick, () => {
			JoinRoom.Dispatch();
		});

		EventDelegate.Set (_joinPrivateRoomButton.onClick, () => {
			JoinRoom.Dispatch();
		});

		EventDelegate.Set (_btnOpenWebStream.onClick, () => {
			ShowWebStream();
		});

		EventDelegate.Set (_inviteButton.onClick, () => {
			InviteButtonPressed();
		});
	}

	/// <summary>
	/// Pages in the wrap content are sized to the item size, which Init set to the screen width.
	/// </summary>
	private void InitSizesOfElements()
	{
		int width = _wrapContent.itemSize;
		_matchDetails_0.GetComponent<UIWidget>().width = width;
		_bravestBettersTransform.GetComponent<UIWidget>().width = width;
		_teamTransform.GetComponent<UIWidget>().width = width;
		_headToHeadTransform.GetComponent<UIWidget>().width = width;
		_lastGamesTransform.GetComponent<UIWidget>().width = width;
		_standingsTransform.GetComponent<UIWidget>().width = width;
	}


	/// <summary>
	/// Sorting the wrap content by child name makes the 0_ to 5_ prefixes set the page order, and
	/// resetting the scroll view puts the first page in view.
	/// </summary>
	internal void ResetPosition()
	{
		_wrapContent.SortAlphabetically ();
		ScrollView.ResetPosition ();
	}

	/// <summary>
	/// Removes the onCenter handler added in SetEvents; click delegates on the widgets are left in
	/// place.
	/// </summary>
	internal void Exit()
	{
		_centerOnChild.onCenter -= OnCenter;
	}

	internal void SetInviteButtonActiveState(bool state)
	{
		_inviteButton.gameObject.SetActive(state);
	}

	private void InviteButtonPressed()
	{
		InternalInviteButtonPressedSignal.Dispatch();
	}
	
	/// <summary>
	/// The swipe sound plays on every centering but the first one, so the first centering after
	/// setup is silent. A page missing from _pages gives IndexOf -1, which is passed to the slider
	/// as is.
	/// </summary>
	private void OnCenter(GameObject centeredObject)
	{
		if (!_firstTime) 
			SoundManagerView.PlaySwipeNextPage ();
	
		int currentPage = _pages.IndexOf (centeredObject.transform);
		_slider.MoveToPosition (currentPage);
		_firstTime = false;
	}
	
	/// <summary>
	/// With one page or none, swiping is turned off by disabling the scroll view; the slider gets
	/// as many positions as there are pages.
	/// </summary>
	internal void InitSlider()
	{
		bool withSwipe = _pages.Count > 1;
		ScrollView.enabled = withSwipe;
		_slider.Init (_pages.Count);
	}
	
	/// <summary>
	/// Call after the set of active pages is final, so the sort puts pages in order before match
	/// details is centered.
	/// </summary>
	internal void CenterOnStart()
	{
		ResetPosition ();
		_centerOnChild.CenterOn (_matchDetails_0);
	}

	/// <summary>
	/// True until OnCenter has run once.
	/// </summary>
	private bool _firstTime = true;

	public void BravestBettersSetActive(bool isActive)
	{
		SetActivePage(_bravestBettersTransform, isActive);
	}
	public void StandingsSetActive(bool isActive)
	{
		SetActivePage(_standingsTransform, isActive);
	}
	internal void LastGameSetActive(bool isAnyGames)
	{
		SetActivePage(_lastGamesTransform, isAnyGames);
	}

	internal void MatchDetailsSetActive(bool isActive)
	{
		SetActivePage(_matchDetails_0, isActive);
	}
	
	public void TeamSetActive(bool isActive)
	{
		SetActivePage(_teamTransform, isActive);
	}
	
	public void HeadToHeadSetActive(bool isActive)
	{
		SetActivePage(_headToHeadTransform, isActive);
	}

	/// <summary>
	/// Turning a page on moves it under the wrap content and adds it to _pages once; turning it off
	/// moves it under the scroll view instead, so the wrap content no longer lays it out, and drops
	/// it from _pages. Repeating the same call changes nothing in _pages.
	/// </summary>
	private void SetActivePage(Transform page, bool isActive)
	{
		page.gameObject.SetActive(isActive);
		page.parent = isActive ? _wrapContent.transform : ScrollView.transform;
		if (isActive && !_pages.Contains (page))
			_pages.Add (page);
		else if (!isActive && _pages.Contains (page))
			_pages.Remove (page);
	}


	#region Bravest better

	/// <summary>
	/// Rows are returned to the pool and hidden, then all are detached at once after the loop so
	/// the grid stops counting them; this page alone repositions its grid right away.
	/// </summary>
	public void ClearBravestBetters()
	{
		foreach (Transform item in _gridBB.GetChildList())
		{
			poolBB.ReturnInstance(item.gameObject);
			item.gameObject.SetActive(false);
		}
		_gridBB.transform.DetachChildren();
		_gridBB.Reposition ();
	}

	#region SportType icons
	internal void SetSportTypeSpriteBB(string sportName)
	{
		_sportTypeSpriteBB.spriteName = sportName;
	}


	#endregion
	#endregion


	#region Standigs

	/// <summary>
	/// Clears every label first, then shows one per filter string in order; SetSiblingIndex puts
	/// the labels in filter order for the grid. An unknown key still shows an active label with
	/// empty text. The grid lays out again on its next update.
	/// </summary>
	public void SetHeader(string[] filterStrings)
	{
		ClearHeader ();
		for (int i = 0; i < filterStrings.Length; i++)
		{
			_headerLabels [i].gameObject.SetActive (true);
			_headerLabels [i].text = GetShortKey (filterStrings [i]);
			_headerLabels [i].transform.SetSiblingIndex (i);
		}
		_headerGrid.repositionNow = true;
	}

	/// <summary>
	/// Every header label is hidden and emptied, so labels left over from a longer header do not
	/// stay on screen.
	/// </summary>
	public void ClearHeader()
	{
		foreach (var item in _headerLabels)
		{
			item.gameObject.SetActive (false);
			item.text = string.Empty;
		}
	}

	/// <summary>
	/// Sets a flag that NGUI reads on the grid's next update; the onReposition hook from Init then
	/// resets the scroll view.
	/// </summary>
	public void ResetPositionStandings()
	{
		_gridStandigs.repositionNow = true;
	}

	/// <summary>
	/// Unlike ClearBravestBetters, this leaves the layout pass to ResetPositionStandings.
	/// </summary>
	public void ClearStandings()
	{
		foreach (Transform item in _gridStandigs.GetChildList())
		{
			poolStandigs.ReturnInstance(item.gameObject);
			item.gameObject.SetActive(false);
		}
		_gridStandigs.transform.DetachChildren();
	}

	/// <summary>
	/// Maps a statistics key to its column caption; two keys give GP and two give G, and any other
	/// key gives an empty string.
	/// </summary>
	private string GetShortKey(string key)
	{
		switch (key) 
		{
		case "positionTotal":
			return "Place";
		case "matchesTotal":
			return "GP";
		case "pointsTotal":
			return "PTS";
		case "winTotal":
			return "W";
		case "lossTotal":
			return "L";
		case "drawTotal":
			return "D";
		case "goalDiffTotal":
			return "GD";
		case "winHome-lossHome":
			return "Home";
		case "winAway-lossAway":
			return "Away";
		case "gb":
			return "GB";
		case "streak":
			return "STRK";
		case "pctTotal":
			return "PCT";
		case "winOverTimeTotal":
			return "OTW";
		case "lossOverTimeTotal":
			return "OTL";
		case "goalsTotal":
		case "goalsForTotal":
			return "G";
		case "lossNOTTotal":
			return "NOTL";
		case "winTotal+lossTotal":
			return "GP";
		default:
			return string.Empty;
		}
	}

	internal void SetSportTypeSpriteStandings(string sportName)
	{
		_sportTypeSpriteStandings.spriteName = sportName;
	}

	#endregion

	#region LastGames

	/// <summary>
	/// Both grids lay out on their next update, and each one's onReposition resets its own scroll
	/// view.
	/// </summary>
	internal void RepositionContentLastGames()
	{
		_homeGamesGrid.repositionNow = true;
		_awayGamesGrid.repositionNow = true;
	}

	/// <summary>
	/// Home and away rows go back to the same pool; each container is detached only after its loop
	/// has run.
	/// </summary>
	internal void ClearContentLastGames()
	{
		foreach (Transform item in _homeGamesGrid.GetChildList())
		{
			poolLastGames.ReturnInstance(item.gameObject);
			item.gameObject.SetActive(false);
		}
		HomeGamesContainer.transform.DetachChildren();

		foreach (Transform item in _awayGamesGrid.GetChildList())
		{
			poolLastGames.ReturnInstance(item.gameObject);
			item.gameObject.SetActive(false);
		}
		AwayGamesContainer.transform.DetachChildren();
	}

	internal void SetSportTypeSpriteLastGames(string sportName)
	{
		_sportTypeSpriteLastGames.spriteName = sportName;
	}

	#endregion

	#region H2H HeadToHead
	/// <summary>
	/// Sets the head-to-head grid's layout flag; its onReposition hook then resets
	/// HeadToHeadScroll.
	/// </summary>
	public void ResetPositionHeadToHead()
	{
		_gridHeadToHead.repositionNow = true;
	}
	
	
	public void ClearHeadToHead()
	{
		foreach (Transform item in _gridHeadToHead.GetChildList())
		{
			poolHeadToHead.ReturnInstance(item.gameObject);
			item.gameObject.SetActive(false);
		}

		_gridHeadToHead.transform.DetachChildren();
	}

	internal void SetSportTypeSpriteHeadToHead(string sportName)
	{
		_sportTypeSpriteHeadToHead.spriteName = sportName;
	}


	#endregion

	#region teamComparsion
	public UIScrollView HomeScroll
	{
		get;
		private set;
	}
	public UIScrollView AwayScroll
	{
		get;
		private set;
	}

	/// <summary>
	/// Flags both team tables to lay out again; the onReposition hooks added in Init then reset
	/// HomeScroll and AwayScroll.
	/// </summary>
	internal void RepositionTableTeam()
	{
		_teamLeftTable.repositionNow = true;
		_teamRightTable.repositionNow = true;
	}
	public Transform TeamLeftContainer
	{
		get;
		private set;
	}

	public Transform TeamRightContainer
	{
		get;
		private set;
	}

	[Inject(PoolConstants.POPUP_INFO_TEAM_LEFT)]
	public IPool<GameObject> poolLeftTeam { get; set; }

	[Inject(PoolConstants.POPUP_INFO_TEAM_RIGHT)]
	public IPool<GameObject> poolRightTeam { get; set; }
	
	/// <summary>
	/// Walks the container transforms directly rather than a grid child list; detaching waits until
	/// after each loop so the set of children being walked does not change mid-loop. Left and right
	/// rows go to separate pools.
	/// </summary>
	internal void ClearTeams()
	{
		foreach (Transform item in TeamLeftContainer.transform)
		{
			poolLeftTeam.ReturnInstance(item.gameObject);
			item.gameObject.SetActive(false);
		}
		TeamLeftContainer.transform.DetachChildren();

		foreach (Transform item in TeamRightContainer.transform)
		{
			poolRightTeam.ReturnInstance(item.gameObject);
			item.gameObject.SetActive(false);
		}
		TeamRightContainer.transform.DetachChildren();
	}

	public void SetActiveLabelStatisticsNotAvailable(bool isActive)
	{
		_labelStatisticsNotAvailable.SetActive(isActive);	
	}

	public void SetActiveLeftTeamDataIsNotAvailable(bool isActive)
	{
		_leftTeamDataIsNotAvailable.SetActive(isActive);	
	}

	public void SetActiveRightTeamDataIsNotAvailable(bool isActive)
	{
		_rightTeamDataIsNotAvailable.SetActive(isActive);	
	}

	internal void SetSportTypeSpriteTeam(string sportName)
	{
		_sportTypeSprite.spriteName = sportName;
	}



	#endregion

	#region filllTimers

	/// <summary>
	/// Both the idle and the live timer labels get the same text; which one shows depends on
	/// FillScoreContainer.
	/// </summary>
	internal void SetTimers (string time)
	{
		_timerOffLabel.text = time;
		_timerLiveLabel.text = time;
	}

	/// <summary>
	/// Clears the status badge and live time together; SetStatus must be called again to bring the
	/// badge back.
	/// </summary>
	internal void DisableLiveTimer()
	{
		_statusSprite.spriteName = string.Empty;
		_timerLiveLabel.text = string.Empty;
	}

	#endregion

	#region fillOnStart
	/// <summary>
	/// The gold bank uses culture-aware N0 formatting, so thousands get the current culture's
	/// separator, while balls use plain ToString.
	/// </summary>
	public void FillView (string stadiumName, string leagueName, string homeTeamName, string awayTeamName, 
		int goldInBank, int ballsInBank, MatchStatusEnum status, int matchId)
	{
		_tennisScoreView.SetMatchId (matchId);
		_leagueLabel.text = leagueName;
		_homeTeamLabel.text = homeTeamName;
		_awayTeamLabel.text = awayTeamName;
		SetStadiumName(stadiumName);
		_goldInBankLabel.text = goldInBank.ToString("N0",ApplicationModel.CurrentCulture);
		_ballsInBankLabel.text = ballsInBank.ToString();
		SetStatus (status);
	}

	internal void ShowStreamButton(bool active)
	{
		_btnOpenWebStream.gameObject.SetActive(active);
	}
	#endregion

	#region BuildPage

	/// <summary>
	/// The caption and the name are hidden together for a null or empty stadium name.
	/// </summary>
	private void SetStadiumName(string stadiumName)
	{
		if(string.IsNullOrEmpty(stadiumName))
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
	/// The win flag is read from whether the win panel is active, so it reflects the last
	/// ShowWinLosePanel or DisableWinLosePanels call.
	/// </summary>
	public void FacebookShare ()
	{
		ShareClicked.Dispatch (_winPanel.gameObject.activeSelf, _homeTeamLabel.text, _awayTeamLabel.text);
	}

	internal void UpdateBank (int goldInBank, int ballsInBank)
	{
		_goldInBankLabel.text = goldInBank.ToString("N0",ApplicationModel.CurrentCulture);
		_ballsInBankLabel.text = ballsInBank.ToString();
	}

	/// <summary>
	/// Enum values with no case leave the current sprite unchanged.
	/// </summary>
	internal void SetStatus (MatchStatusEnum status)
	{
		switch (status) 
		{
		case MatchStatusEnum.NotStarted:
			_statusSprite.spriteName = MATCH_NOT_STARTED;
			break;
		case MatchStatusEnum.Live:
			_statusSprite.spriteName = MATCH_LIVE;
			break;
		case MatchStatusEnum.Paused:
			_statusSprite.spriteName = MATCH_PAUSED;
			break;
		case MatchStatusEnum.Overtime:
			_statusSprite.spriteName = MATCH_OVERTIME;
			break;
		case MatchStatusEnum.Ended:
			_statusSprite.spriteName = MATCH_ENDED;
			break;
		default:
			break;
		}
	}
	#region SwitchJoinToWinContainerState
	/// <summary>
	/// Shows the join price and the public join button, hides the to-win panel and the private
	/// buttons, and switches the tooltip to its public image.
	/// </summary>
	internal void SetPublicJoinContainer (int creditsForBet, int bollsForBet)
	{
		_backTriger.gameObject.SetActive(true);
		_toWinContainer.SetActive (false);
		_joinContainer.SetActive (true);
		_originalToPayTooltip.spriteName = "multiplayer_original_to_pay";
		_joinPrivateRoomButton.gameObject.SetActive (false);
		_rejectPrivateRoomButton.gameObject.SetActive (false);
		_joinPublicRoomButton.gameObject.SetActive (true);
		_creditsForJoinLabel.text = creditsForBet.ToString("N0",ApplicationModel.CurrentCulture);
		_ballsForJoinLabel.text = bollsForBet.ToString();
	}
	
	/// <summary>
	/// Same as the public version, but shows the private join and reject buttons and the private
	/// tooltip image.
	/// </summary>
	internal void SetPrivateJoinContainer(int creditsForBet, int bollsForBet)
	{
		_backTriger.gameObject.SetActive(true);
		_toWinContainer.SetActive (false);
		_joinContainer.SetActive (true);
		_originalToPayTooltip.spriteName = "multiplayer_private_original_to_pay";
		_joinPrivateRoomButton.gameObject.SetActive (true);
		_rejectPrivateRoomButton.gameObject.SetActive (true);
		_joinPublicRoomButton.gameObject.SetActive (false);
		_creditsForJoinLabel.text = creditsForBet.ToString("N0",ApplicationModel.CurrentCulture);
		_ballsForJoinLabel.text = bollsForBet.ToString();
	}

	/// <summary>
	/// Replaces the join panel with the stake and to-win panel; the two bar heights come from
	/// SetCreditsGraph.
	/// </summary>
	internal void SetToWinContainer(int creditsForBet, int ballsForBet, int creditsToWin, int ballsToWin)
	{
		_backTriger.gameObject.SetActive(true);
		_joinContainer.SetActive (false);
		_toWinContainer.SetActive (true);
		_roomStackLabel.text = creditsForBet.ToString("N0",ApplicationModel.CurrentCulture);
		_roomBallsLabel.text = ballsForBet.ToString();
		_goldToWinLabel.text = creditsToWin.ToString("N0",ApplicationModel.CurrentCulture);
		_ballsToWinLabel.text = ballsToWin.ToString();
		SetCreditsGraph (creditsForBet, creditsToWin);
	}

	/// <summary>
	/// The smaller amount's bar height scales with its ratio to the larger one, between 55 and 102,
	/// and the larger one gets 102. For a stake of 100 and a win of 400, the ratio is 0.25 and the
	/// height is ceil(55 + 0.25 * 47) = 67, so the stake bar is 67 and the to-win bar is 102. Equal
	/// amounts give both bars 102.
	/// </summary>
	private void SetCreditsGraph (int creditsForBet, int creditsToWin)
	{
		bool tocredit = creditsForBet < creditsToWin;

		float ratio = tocredit ? (float)creditsForBet/(float)creditsToWin : (float)creditsToWin/(float)creditsForBet;
		int height = Mathf.CeilToInt (MIN_HEIGHT_TO_WIN_SPRITE + ratio * (MAX_HEIGHT_TO_WIN_SPRITE - MIN_HEIGHT_TO_WIN_SPRITE));

		_stakeSprite.topAnchor.absolute = tocredit ? height : MAX_HEIGHT_TO_WIN_SPRITE;
		_toWinSprite.topAnchor.absolute = tocredit ? MAX_HEIGHT_TO_WIN_SPRITE : height;

		_stakeSprite.UpdateAnchors();
		_toWinSprite.UpdateAnchors();
	}
		
	/// <summary>
	/// Live text is reset to a zero clock first. Live tennis (an exact, case-sensitive match on
	/// "Tennis") hides the timer, score and live label and shows the tennis view. Other live sports
	/// show the numeric score. A match that is not live shows the idle timer and hides both score
	/// views.
	/// </summary>
	internal void FillScoreContainer (bool isLive, int homeScore, int awayScore, string setScore, string sportName)
	{
		_timerLiveLabel.gameObject.SetActive (isLive);
		_timerLiveLabel.text = "00\"00'";
		if (isLive)
		{
			// The clock is stopped whenever the match is live.
			timer.StopTimer ();
			if(sportName == "Tennis")
			{
				_timerLiveLabel.gameObject.SetActive (false);
				_timerContainer.SetActive (false);
				_scoreContainer.SetActive (false);
				ShowTennisScore ();
			}
			else
			{
				_timerContainer.SetActive (false);
				HideTennisScore ();
				_scoreContainer.SetActive (true);
				_homeScoreLabel.text = homeScore.ToString ();
				_awayScoreLabel.text = awayScore.ToString ();
			}
		}
		else
		{
			_timerContainer.SetActive (true);
			_scoreContainer.SetActive (false);
			HideTennisScore ();
		}
	}

	private void ShowTennisScore()
	{
		_tennisScoreView.Show ();
	}

	private void HideTennisScore()
	{
		_tennisScoreView.Hide ();
	}

	/// <summary>
	/// The bar sprite name is the enum member's name followed by "Bar".
	/// </summary>
	internal void SetStakeImage (RoomStakeTypeEnum stakeType)
	{
		_barSprite.spriteName = stakeType.ToString() + "Bar";
	}

	/// <summary>
	/// Only sportType1Sprite's atlas is checked; a sprite name missing from it clears both sport
	/// sprites instead of naming a sprite the atlas lacks.
	/// </summary>
	internal void SetSportImages (string sportName, string spriteName)
	{
		UISpriteData sprite = sportType1Sprite.atlas.GetSprite(spriteName);
		if(sprite != null)
		{
			SetSportSprites (spriteName);
		}
		else
		{
			SetSportSprites (string.Empty);
		}
	}

	private void SetSportSprites(string spriteName)
	{
		sportType1Sprite.spriteName = spriteName;
		sportType2Sprite.spriteName = spriteName;
	}

	/// <summary>
	/// Flag sprites are named by the numeric country id, so the atlas must hold a sprite for each
	/// id's decimal string.
	/// </summary>
	internal void SetCountryFlag (int homeCountryId, int awayCountryId)
	{
		_homeTeamSprite.spriteName = homeCountryId.ToString ();
		_awayTeamSprite.spriteName = awayCountryId.ToString ();
	}

	/// <summary>
	/// Usable width is the meter width less three minimum widths; each bar gets its share plus
	/// MIN_WIDTH, rounded up, and draw and away are placed after home through anchors. For a
	/// 306-pixel meter and counts 1, 1, 2, the width is 300, home and draw each get ceil(75 + 2) =
	/// 77, draw spans 77 to 154, away starts at 154, and the labels read 25%, 25%, 50%. Rounded
	/// labels need not add up to 100, as with 1, 1, 1 giving 33% each.
	/// </summary>
	internal void SetPeopleMeter (int homeCount, int drawCount, int awayCount)
	{
		Vector3 percent = CalculatePercentage(homeCount, drawCount, awayCount);

		int width = _peopleMeter.width - MIN_WIDTH * 3; // sprites size
		
		int homePercentRound = Mathf.RoundToInt(percent.x * 100F);
		int homeSpriteWidth = Mathf.CeilToInt ((width * percent.x) + MIN_WIDTH);
		// Each percent bar is re-anchored before its count sprite updates its anchors.
		_homePercentSprite.rightAnchor.absolute = homeSpriteWidth;
		_homePercentSprite.UpdateAnchors ();
		_homeCountSprite.UpdateAnchors ();
		_homePercentLabel.text = homePercentRound + "%";
		_homeCountLabel.text = homeCount.ToString();
		
		int drawPercentRound = Mathf.RoundToInt(percent.y * 100F);
		int drawSpriteWidth = Mathf.CeilToInt((width * percent.y) + MIN_WIDTH);
		_drawPercentSprite.leftAnchor.absolute = homeSpriteWidth;
		_drawPercentSprite.rightAnchor.absolute = homeSpriteWidth + drawSpriteWidth;
		_drawPercentSprite.UpdateAnchors ();
		_drawCountSprite.UpdateAnchors ();
		_drawPercentLabel.text = drawPercentRound + "%";
		_drawCountLabel.text = drawCount.ToString();
		
		int awayPercentRound = Mathf.RoundToInt(percent.z * 100F);
		_awayPercentSprite.leftAnchor.absolute = homeSpriteWidth + drawSpriteWidth;
		_awayPercentSprite.UpdateAnchors();
		_awayCountSprite.UpdateAnchors ();
		_awayPercentLabel.text = awayPercentRound + "%";
		_awayCountLabel.text = awayCount.ToString();
	}

	/// <summary>
	/// Returns each side's share of the total as x, y, z; when all three counts are zero, every
	/// share is 0, so each bar shrinks to MIN_WIDTH and each label reads 0%.
	/// </summary>
	private Vector3 CalculatePercentage (int homeCount, int drawCount, int awayCount)
	{
		int sumOfCounts = homeCount + drawCount + awayCount;
		if (sumOfCounts == 0)
			return Vector3.zero;

		float homePercent = (float)homeCount/(float)sumOfCounts;
		float drawpercent = (float)drawCount/ (float)sumOfCounts;
		float awayPercent = (float)awayCount/(float)sumOfCounts;

		return new Vector3(homePercent, drawpercent, awayPercent);
	}

	#endregion

	#region WinLosePanel
	/// <summary>
	/// Hides the join and to-win panels, shows the share button, and shows one result panel with
	/// the coins and balls.
	/// </summary>
	public void ShowWinLosePanel(bool win, SelectedOddSideEnum winSide, int coins, int balls)
	{
		_joinContainer.SetActive(false);
		_toWinContainer.SetActive(false);
		_buttonShare.SetActive(true);

		if(win)
		{
			_losePanel.gameObject.SetActive(false);
			_winPanel.gameObject.SetActive(true);
			_winPanelCredits.text = coins.ToString();
			_winPanelBalls.text = balls.ToString();
		} else 
		{
			_winPanel.gameObject.SetActive(false);
			_losePanel.gameObject.SetActive(true);
			_losePanelCredits.text = coins.ToString();
			_losePanelBalls.text = balls.ToString();
		}
	}
	
	/// <summary>
	/// Hides both result panels and the share button; the join and to-win panels stay as they are.
	/// </summary>
	public void DisableWinLosePanels()
	{
		_buttonShare.SetActive(false);
		_losePanel.gameObject.SetActive(false);
		_winPanel.gameObject.SetActive(false);
	}
	#endregion

	#endregion

	/// <summary>
	/// Stops the match clock before hiding the root object.
	/// </summary>
	public void CloseView ()
	{
		timer.StopTimer ();
		GameObject.SetActive (false);
	}

	/// <summary>
	/// Sets isEnabled, so the button stays visible but cannot be pressed while false.
	/// </summary>
	public void SetActivePublicJoinButton(bool isActive)
	{
		_joinPublicRoomButton.isEnabled = isActive;
	}

	public void SetActivePrivateJoinButton(bool isActive)
	{
		_joinPrivateRoomButton.isEnabled = isActive;
	}
	private void ShowWebStream()
	{
		// Let refer view open popup
		InternalShowWebStreamSignal.Dispatch();
	}
}
