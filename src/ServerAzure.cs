/*
 * Wraps one SignalR hub connection and turns its calls and pushes into injected signals. Init
 * builds the connection, registers the LitJson encoder and hooks the lifecycle events, and it must
 * run before any other member, since each one reads the connection or hub it creates. Connect then
 * opens the connection. Most public methods call a named hub method with a private callback that
 * drops null results and dispatches a signal; a few hand the caller's own callback straight to the
 * hub. Server-pushed events are only listened to once a player info reply arrives, and lifecycle
 * events drive the loader, popups and analytics.
 */
using Assets.Scripts.IOC.Signal;
using BestHTTP.SignalR;
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.JsonEncoders;
using BestHTTP.SignalR.Messages;
using LitJson;
using strange.extensions.signal.impl;
using System.Collections.Generic;
using UnityEngine;
using System;
using BestHTTP.SignalR.Transports;
using Assets.Scripts.IOC.Server;
using BestHTTP;
using seldania.main.app;

public class ServerAzure
{
    /// <summary>
    /// Endpoint for the single connection built in Init; every hub call and server push goes
    /// through it.
    /// </summary>
    private readonly Uri URI = new Uri("https://signalr-front-prod.matchhost.example/signalr/");
    
    /// <summary>
    /// Starts true and is reset by Connected and OnReconnected, so OnReconnecting reacts once per
    /// reconnect cycle.
    /// </summary>
    private bool _needToSendEventDuringReconnecting = true;

    private Connection _signalRConnection;
    private Hub _hub;

    /// <summary>
    /// Created in Init and dispatched after each non-null player info reply, once
    /// GetPlayerInfoSignal has run.
    /// </summary>
    public Signal PlayerInfoReceivedSignal { get; set; }

    /// <summary>
    /// Holds the type of the most recent CollectBonus request. The result callback gets the type
    /// of its own request, so overlapping collections each keep theirs.
    /// </summary>
    private BonusTypeEnum _bonusType;

	/// <summary>
	/// Hub name and the method names below must match the server exactly. The first five are
	/// server-pushed events handled in SubscribeToServerCallbacks; the rest are methods this client
	/// calls.
	/// </summary>
	const string HUB_NAME = "MatchHub";
    const string UPDATE_MATCH_MULTIPLE = "UpdateMatchMultiple";
    const string UPDATE_ODDS_MULTIPLE = "UpdateOddsMultiple";
    const string SERVER_BET_OUT = "ServerBetOut";
    const string SERVER_MULTIPLAYER_BET_OUT = "ServerMultiplayerBetOut";
    const string PLAYER_JOIN_CALLBACK = "ServerMultiplayerPlayerJoin";

    const string GET_ALL_FILTERS = "GetAllFilters";
	const string GET_MATCHES_BY_FILTER = "GetMatchesByFilter";
    const string GET_PLAYER_INFO = "GetPlayerInfo";
	const string GET_EXTENDED_MATCH_INFO = "GetExtendedMatchInfo";
    const string GET_SPECIFIC_MATCH_INFO = "GetSpecificMatchInfo";
    const string BET_IN_SINGLE = "BetInSingle";
    const string BET_OUT_SINGLE = "BetOutSingle";
    const string BET_IN_MULTIPLE = "BetInMultiple";
	const string BET_OUT_MULTIPLE = "BetOutMultiple";
    const string GET_GAME_INFO = "GetGameInfo";
	const string COLLECT_BONUS = "CollectBonus";
    const string SEND_PURCHASE_DATA = "PlacePurchase";
    const string SEND_AWARD_CURRENCY = "AwardCurrency";
    const string ADD_REMOVE_FAVORITE = "AddRemoveFavorite";
    const string GET_BET_INFO = "GetBetInfo";
    const string CREATE_COMMENT = "CreateComment";

    const string GET_MULTIPLAYER_ROOMS = "GetMultiplayerRooms";
    const string CREATE_MULTIPLAYER_ROOM = "CreateMultiplayerRoom";
    const string JOIN_ROOM = "JoinMultiplayerRoom";
    const string GET_SPECIFIC_MULTIPLAYER_ROOM = "GetSpecificMultiplayerRoom";
    const string ADD_PLAYERS_TO_ROOM = "AddPlayersToRoom";
    /// <summary>
    /// A server-pushed event like the five at the top, subscribed together with them.
    /// </summary>
    const string SERVER_FORCE_LOGOUT = "ServerForceLogout";

    const string SET_FTUE_COMPLETED = "SetFTUECompleted";

    /// <summary>
    /// HTTP header names added by OnPrepareRequestDelegate.
    /// </summary>
    const string HEADER_PLAYER_ID = "PlayerId";
    const string HEADER_DEVICE_ID = "DeviceId";

    const string GET_PERIODIC_LEADERBOARD_STATUS = "GetPeriodicLeaderBoardStatus";
    const string GET_INIT_LEAGUES = "GetInitSettingsLeagues";
    const string GET_TEAM = "GetTeamSearchResult";

	/// <summary>
	/// One shared timer for every loader wait started by StartTimerForTimeout. A new request
	/// stops and replaces it. The first reply that comes while it runs stops it, and later
	/// replies see a stopped timer and are dropped.
	/// </summary>
	TimeOutForLoader timeoutForLoader;
    /// <summary>
    /// Duration handed to each new TimeOutForLoader, so it governs the waits started by
    /// GetAllFilters and GetRoomListAllFilters.
    /// </summary>
    private float timeOut = 30f;
    
    /// <summary>
    /// Set through [Inject]; nothing in this class assigns these properties, so they must be filled
    /// before any method that dispatches them runs.
    /// </summary>
    [Inject]
    public PeriodicLeaderboardBonusController PeriodicLeaderboardBonusController { get; set; }

    [Inject]
    public ShowUIMessageSignal ShowUIMessageSignal { get; set; }

    [Inject]
    public GetExtendedMatchInfoSignal GetExtendedMatchInfoSignal { get; set; }

    [Inject]
    public GetExtendedMatchInfoForMPSignal GetExtendedMatchInfoForMPSignal { get; set; }

    [Inject]
    public OnReceiveMatchesUpdateSignal OnReceiveMatchesUpdateSignal { get; set; }

    [Inject]
    public UpdateOddsSignal UpdateOddsSignal { get; set; }

    [Inject]
    public MakeServerBetOutSignal MakeServerBetOutSignal { get; set; }

    [Inject]
    public UpdateDataModelSignal UpdateDataModelSignal { get; set; }

    [Inject]
    public UpdatePlayerCreditsSignal UpdatePlayerCreditsSignal { get; set; }

    [Inject]
    public UpdatePlayerAfterMultipleSignal UpdatePlayerAfterMultipleSignal { get; set; }

    [Inject]
    public GetPlayerInfoSignal GetPlayerInfoSignal { get; set; }

    [Inject]
    public UpdatePlayerAfterPurchaseSignal UpdatePlayerAfterPurchaseSignal { get; set; }

    [Inject]
    public UpdatePlayerAfterAwardCurrencySignal UpdatePlayerAfterAwardCurrencySignal { get; set; }

    /// <summary>
    /// Same signal type as ShowUILoaderSignal below; CollectBonus and OnReconnecting use this
    /// property, while GetBetInfo and AddRemoveFavorite use the other.
    /// </summary>
    [Inject]
    public ShowUILoaderSignal ShowLoaderSignal { get; set; }

    [Inject]
    public BetInSingleDoneSignal BetInSingleDoneSignal { get; set; }

    [Inject]
    public BetInMultipleDoneSignal BetInMultipleDoneSignal { get; set; }

    [Inject]
    public BetOutMultipleDoneSignal BetOutMultipleDoneSignal { get; set; }

    [Inject]
    public BetOutSingleDoneSignal BetOutSingleDoneSignal { get; set; }
    
    [Inject]
    public GetGameInfoSignal GetGameInfoSignal { get; set; }

    [Inject]
    public ShowUILoaderSignal ShowUILoaderSignal { get; set; }

    [Inject]
    public HideUILoaderSignal HideUiLoaderSignal { get; set; }

    [Inject]
    public BetInModel BetInModel { get; set; }

    [Inject]
    public SendGALogEventSignal SendGALogEventSignal { get; set; }

    [Inject]
    public LoadCarouselCommandSignal LoadCarouselSignal { get; set; }

    [Inject]
    public FilterModel FilterModel { get; set; }

    [Inject]
    public LoadSceneMultiplayerCommandSignal LoadSceneMultiplayerCommandSignal { get; set; }

    [Inject]
    public MPFilterCreateRoomsCommandSignal MPFilterCreateRoomsCommandSignal { get; set; }

    [Inject]
    public CreateRoomFiltersSignal CreateRoomFiltersSignal { get; set; }

    [Inject]
    public ApplicationModel AppModel { get; set; }

    [Inject]
    public SaveRoomMatchesSignal CreateRoomMatchesSignal { get; set; }

    [Inject]
    public OnReceivePlayerJoinSignal OnReceivePlayerJoinSignal { get; set; }

    [Inject]
    public OnReceiveMultiplayerBetOutSignal OnReceiveMultiplayerBetOutSignal { get; set; }

    [Inject]
    public LogInLogOutHandlerSignal LogInLogOutHandlerSignal { get; set; }

    [Inject]
    public PlayerInfoModel PlayerInfoModel { get; set; }

    [Inject]
    public PlayerIdModel PlayerIdModel { get; set; }

    [Inject]
    public FavoriteMatchesUpdateSignal FavoriteMatchesUpdateSignal { get; set; }

    [Inject]
    public ShowInBoxBetOutViewSignal ShowInBoxBetOutViewSignal { get; set; }

    [Inject]
    public PopUpInfoModel PopUpInfoModel { get; set; }

    [Inject]
    public GetFilterCarouselDoneSignal GetFilterCarouselDoneSignal { get; set; }

    public void Init()
    {
        // Created here rather than injected, so it is null until Init runs.
        PlayerInfoReceivedSignal = new Signal();

        _hub = new Hub(HUB_NAME);

        _signalRConnection = new Connection(URI, new[] {  _hub });

        _signalRConnection.JsonEncoder = new LitJsonEncoder();

        // LitJson importers are registered globally, so from here on every JSON int can be mapped
        // onto long fields, not only in this class.
        JsonMapper.RegisterImporter<int, long>((input) => { return input; });

        _signalRConnection.OnConnected += Connected;
        _signalRConnection.OnError += OnError;
        _signalRConnection.OnClosed += OnClosed;
        _signalRConnection.OnReconnected += OnReconnected;
        _signalRConnection.OnReconnecting += OnReconnecting;
        // Runs for each HTTP request the connection prepares, adding the identity headers and
        // pinning.
        _signalRConnection.RequestPreparator += OnPrepareRequestDelegate;
    }

    public ConnectionStates ConnectionState
    {
        get
        {
            // Reads the connection built in Init, so it throws if Init has not run.
            return _signalRConnection.State;
        }
    }

    public void Connect()
    {
        // The provider is set before Open so it is in place when opening starts.
        _signalRConnection.AuthenticationProvider = new CertProvider();
        _signalRConnection.Open();
    }

    public void GetInitSettingsTeams(OnMethodResultDelegate onResultCallback, GetTeamSearchResultRequest request) {
        // Results go to the caller's callback; StopCallbackRecievingForGetInitSettingsTeams
        // removes the handler registered under the same name.
        _signalRConnection[_hub.Name].Call(GET_TEAM, onResultCallback, new object[] { request });
    }

    public void StopCallbackRecievingForGetInitSettingsTeams() {
        _signalRConnection[_hub.Name].Off(GET_TEAM);
    }
    
    public void GetInitSettingsLeagues(OnMethodResultDelegate onResultCallback) {
        _signalRConnection[_hub.Name].Call(GET_INIT_LEAGUES, onResultCallback, new object[] { });
    }

    public void GetPeriodicLeaderBoardStatus(bool checkWinning) {
        // Both branches send the same request and differ only in callback: true routes the result
        // to CheckWin, false to UpdateLeaderboardAfterRequest.
        if (checkWinning) {
            _signalRConnection[_hub.Name].Call(GET_PERIODIC_LEADERBOARD_STATUS, GetPeriodicLeaderBoardStatusWinDone, new GetPeriodicLeaderBoardStatusRequest() { DeviceID = PlayerIdModel.GetPlayerDeviceId(), PlayerId = PlayerIdModel.GetPlayerId() });
        }
        else {
            _signalRConnection[_hub.Name].Call(GET_PERIODIC_LEADERBOARD_STATUS, GetPeriodicLeaderBoardStatusDone, new GetPeriodicLeaderBoardStatusRequest() { DeviceID = PlayerIdModel.GetPlayerDeviceId(), PlayerId = PlayerIdModel.GetPlayerId() });
        }
    }

    private void GetPeriodicLeaderBoardStatusDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result) {
        // A null result is dropped without notice, so the controller keeps its previous state.
        if (result.ReturnValue != null) {
            PeriodicLeaderboardBonusController.UpdateLeaderboardAfterRequest(result.ReturnValue);
        }
    }

    private void GetPeriodicLeaderBoardStatusWinDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result) {
        if (result.ReturnValue != null) {
            PeriodicLeaderboardBonusController.CheckWin(result.ReturnValue);
        }
    }

    private void Connected(Connection connection)
    {
        // A fresh connection rearms the reconnect loader and event, then asks the data model to
        // refresh.
        _needToSendEventDuringReconnecting = true;
        UpdateDataModelSignal.Dispatch();
    }

	public void GetAllFilters(MatchTypeEnum matchType)
	{
		// The lambda captures matchType so the reply can report which type it belongs to; the
		// loader timer starts right after the call is sent.
		_signalRConnection[_hub.Name].Call(GET_ALL_FILTERS, 
			(x, y, z) => GetAllFiltersDone(x, y, z, matchType), 
			new GetAllFiltersRequest() { MatchType = matchType });

        StartTimerForTimeout();
	}

    void StartTimerForTimeout() {
        // The field is about to be overwritten, so a still-running timer is stopped first rather
        // than left unreachable.
        if (timeoutForLoader != null && timeoutForLoader.isTimerRunning) {
            timeoutForLoader.StopCountingTimeout();
        }
        timeoutForLoader = new TimeOutForLoader(timeOut);
        // When the wait ends without a reply stopping it, the loader is hidden and a
        // cannot-display popup is shown.
        timeoutForLoader.StartCountingTimeout(() => {
            HideUiLoaderSignal.Dispatch();
            ShowUIMessageSignal.Dispatch(Localization.Get("PopUp_General_CannotDisplayMatches"), UILockerState.Informative);
        });

    }

    private void GetAllFiltersDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result, MatchTypeEnum matchType)
	{
        // Both checks must pass: a null result leaves the timer running, so the timeout popup
        // still appears after the wait; a reply after the timer stopped loads nothing.
        if (result.ReturnValue != null && timeoutForLoader.isTimerRunning) {
            timeoutForLoader.StopCountingTimeout();
            LoadCarouselSignal.Dispatch(result.ReturnValue);
            GetFilterCarouselDoneSignal.Dispatch(matchType);
        }
	}

	public void GetMatchesByFilter(GetMatchesByFilterRequest filterRequest, OnMethodResultDelegate onResultCallback)
	{
		// Wrapping the request in object[] sends it as the single argument, the same as passing it
		// directly, because Call takes its arguments as params object[].
		_signalRConnection[_hub.Name].Call(GET_MATCHES_BY_FILTER, onResultCallback, new object[] { filterRequest });
    }

    public void AddPlayersToRoom(string roomId, List<PlayerInfoModel> playerList, string faceBookRequestId) {
        // The reply is ignored by the empty AddPlayersToRoomDone.
        _signalRConnection[_hub.Name].Call(ADD_PLAYERS_TO_ROOM, AddPlayersToRoomDone, new AddPlayersToRoomRequest() {
            PlayerId = PlayerIdModel.GetPlayerId(),
            DeviceID = PlayerIdModel.GetPlayerDeviceId(),
            RoomId = roomId,
            PlayerList = playerList,
            FacebookRequestId = faceBookRequestId
        });
    }

    private void AddPlayersToRoomDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result) {
    }


    #region Multiplayer Game

    public void GetRoomListAllFilters(MatchTypeEnum matchType) {
        // Same hub method as GetAllFilters, but the result opens the multiplayer scene and the
        // match type is not passed to the callback; it shares the one loader timer.
        _signalRConnection[_hub.Name].Call(GET_ALL_FILTERS, GetRoomListAllFiltersDone, new GetAllFiltersRequest() { MatchType = matchType });

        StartTimerForTimeout();
    }

    private void GetRoomListAllFiltersDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result) {
        // Same rule as GetAllFiltersDone: a reply is used only while the shared timer still runs.
        if (result.ReturnValue != null && timeoutForLoader.isTimerRunning) {
            timeoutForLoader.StopCountingTimeout();
            LoadSceneMultiplayerCommandSignal.Dispatch(result.ReturnValue);
        }
    }

    public void GetRoomListByFilter(GetMultiplayerRoomsRequest roomRequest) {
        _signalRConnection[_hub.Name].Call(GET_MULTIPLAYER_ROOMS, GetRoomListByFilterDone, roomRequest);
    }

    private void GetRoomListByFilterDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result) {
        // A null result is replaced by an empty object so the room command always runs; its
        // listeners must handle a plain object with no data.
        object ret = (result.ReturnValue != null) ? result.ReturnValue : new System.Object();
        MPFilterCreateRoomsCommandSignal.Dispatch(ret);
    }

    public void GetCreateRoomAllFilters() {
        // Always asks for RealWorld filters and starts no loader timer, unlike the other filter
        // requests.
        _signalRConnection[_hub.Name].Call(GET_ALL_FILTERS, GetCreateRoomAllFiltersDone, new GetAllFiltersRequest() { MatchType = MatchTypeEnum.RealWorld });
    }

    private void GetCreateRoomAllFiltersDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result) {
        if (result.ReturnValue != null) {
            CreateRoomFiltersSignal.Dispatch(result.ReturnValue);
        }
    }
    
    public void GetRoomMatchesByFilter(GetMatchesByFilterRequest filterRequest) {
        // Same hub method as GetMatchesByFilter, but the result always goes to
        // CreateRoomMatchesSignal.
        _signalRConnection[_hub.Name].Call(GET_MATCHES_BY_FILTER, GetRoomMatchesByFilterDone, new object[] { filterRequest });
    }

    private void GetRoomMatchesByFilterDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result) {
        if (result.ReturnValue != null) {
            CreateRoomMatchesSignal.Dispatch(result.ReturnValue);
        }
    }
    
    public void SendCreateRoom(CreateRoomRequest createRoomRequest, OnMethodResultDelegate onResultCallback) {
        // The three room calls below pass the caller's callback through unchanged, so null results
        // reach the caller.
        _signalRConnection[_hub.Name].Call(CREATE_MULTIPLAYER_ROOM, onResultCallback, new object[] { createRoomRequest });
    }

    public void JoinMultiplayerRoom(JoinRoomRequest joinRoomRequest, OnMethodResultDelegate onResultCallback) {
        _signalRConnection[_hub.Name].Call(JOIN_ROOM, onResultCallback, new object[] { joinRoomRequest });
    }

    public void GetSpecificMultiplayerRoom(GetSpecificMultiplayerRoomRequest extendedRoomRequest, OnMethodResultDelegate onResultCallback) {
        _signalRConnection[_hub.Name].Call(GET_SPECIFIC_MULTIPLAYER_ROOM, onResultCallback, new object[] { extendedRoomRequest });
    }

    #endregion

    public void GetPlayerInfo(GetPlayerInfoRequest playerRequest)
    {
        // A successful reply also turns on the server-push handlers, see GetPlayerInfoDone.
        _signalRConnection[_hub.Name].Call(GET_PLAYER_INFO, GetPlayerInfoDone, new object[] { playerRequest });
    }

    public void GetBetInfo(string betId){
        // An empty string is passed as the loader text; GetBetInfoDone hides the loader.
        ShowUILoaderSignal.Dispatch(string.Empty);

        _signalRConnection[_hub.Name].Call(GET_BET_INFO, GetBetInfoDone, new object[] { new GetBetInfoRequest(betId) });
    }

    public void GetBetInfoDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result) {
        // The loader is hidden before the null check, so a failed lookup still clears it.
        HideUiLoaderSignal.Dispatch();

        if (result.ReturnValue != null) {
            // The untyped ReturnValue is written back to JSON and read again, mapping it onto
            // InBoxBetOutModel's fields.
            ShowInBoxBetOutViewSignal.Dispatch(JsonMapper.ToObject<InBoxBetOutModel>(JsonMapper.ToJson(result.ReturnValue)));
        }
    }

    private void GetPlayerInfoDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result)
    {
        if (result.ReturnValue != null)
        {
            // Dispatch order matters: the player data is handed on, then PlayerInfoReceivedSignal
            // fires, then the push handlers are registered, so pushes are only handled after the
            // first non-null reply.
            GetPlayerInfoSignal.Dispatch(result.ReturnValue);
            PlayerInfoReceivedSignal.Dispatch();
            SubscribeToServerCallbacks();
        }
    }

    public void GetGameInfo()
    {
        _signalRConnection[_hub.Name].Call(GET_GAME_INFO, GetGameInfoDone, new object[] { new GetGameInfoRequest() { DeviceID = PlayerIdModel.GetPlayerDeviceId(), PlayerId = PlayerIdModel.GetPlayerId()} });
    }

    private void GetGameInfoDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result)
    {
        if (result.ReturnValue != null)
        {
            GetGameInfoSignal.Dispatch(result.ReturnValue);
        }
    }

    public void CreateComment(int stars, string message)
    {
        // The reply is ignored by the empty CreateCommentDone.
        _signalRConnection[_hub.Name].Call(CREATE_COMMENT, CreateCommentDone, new CreateCommentRequest() { Comment = message, Rating = stars, PlayerId = PlayerIdModel.GetPlayerId() });
    }

    private void CreateCommentDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result)
    {
    }

	public void GetExtendedMatchInfo(int matchId, bool isMP)
	{
        // Both branches send the same request; isMP only picks the callback and so the signal that
        // receives the result.
        if (isMP)
        {
            _signalRConnection[_hub.Name].Call(GET_EXTENDED_MATCH_INFO, GetExtendedMatchInfoForMPDone, 
                new GetExtendedGameInfoRequest() { PlayerId = PlayerIdModel.GetPlayerId(), DeviceId = PlayerIdModel.GetPlayerDeviceId(), MatchId = matchId });
        }
        else
        {
            _signalRConnection[_hub.Name].Call(GET_EXTENDED_MATCH_INFO, GetExtendedMatchInfoDone, 
                new GetExtendedGameInfoRequest() { PlayerId = PlayerIdModel.GetPlayerId(), DeviceId = PlayerIdModel.GetPlayerDeviceId(), MatchId = matchId });

        }
    }

    private void GetExtendedMatchInfoForMPDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result)
    {        
        // Unlike the single-player callback, this one does not look at PopUpInfoModel.WasTimeOut.
        if (result.ReturnValue != null){
            GetExtendedMatchInfoForMPSignal.Dispatch(result.ReturnValue);   
        }
    }

    private void GetExtendedMatchInfoDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result)
    {
        // A reply that arrives after WasTimeOut is set is dropped, even if it holds data.
        if (result.ReturnValue != null && !PopUpInfoModel.WasTimeOut) {
            GetExtendedMatchInfoSignal.Dispatch(result.ReturnValue);
        }
    }

    public void SetFTUECompleted(FTUETypeENUM ftueType) {
        _signalRConnection[_hub.Name].Call(SET_FTUE_COMPLETED, SetFTUECompletedDone, new SetFTUECompletedRequest() { PlayerId = PlayerIdModel.GetPlayerId(), DeviceId = PlayerIdModel.GetPlayerDeviceId(), FTUEType = ftueType});
    }

    private void SetFTUECompletedDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result) {
        if (result.ReturnValue != null) {
        }
    }

    public void MakeBetInSingle()
    {
        // The bet data is read from BetInModel.BetModel when the call is made, so that model must
        // be filled first.
        _signalRConnection[_hub.Name].Call(BET_IN_SINGLE, MakeBetInSingleDone,
            new BetInRequest { DeviceID = PlayerIdModel.GetPlayerDeviceId(), Data = BetInModel.BetModel });

    }

    public void AddRemoveFavorite(TeamModel team, FavoriteActionEnum favoriteAction){
        ShowUILoaderSignal.Dispatch(string.Empty);

        // The lambda captures team and favoriteAction so the reply can report which change it
        // belongs to.
        _signalRConnection[_hub.Name].Call(ADD_REMOVE_FAVORITE, (matchHub, originalMessage, result) => AddRemoveFavoriteDone(matchHub, originalMessage, result, team, favoriteAction),
            new AddRemoveFavoriteRequest { PlayerId = PlayerIdModel.GetPlayerId(), DeviceID = PlayerIdModel.GetPlayerDeviceId(), TeamId = team, FavoriteAction = favoriteAction });
    }

    private void AddRemoveFavoriteDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result, TeamModel team, FavoriteActionEnum favoriteAction){
        // Runs regardless of the result: the loader is hidden and the favorite update is
        // dispatched even when ReturnValue is null.
        HideUiLoaderSignal.Dispatch();            
        FavoriteMatchesUpdateSignal.Dispatch(team, favoriteAction);
                
    }

    private void MakeBetInSingleDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result)
    {
        if (result.ReturnValue != null)
        {
            // Credits are dispatched before the done signal, so handlers of BetInSingleDoneSignal
            // run after the credit update.
            UpdatePlayerCreditsSignal.Dispatch(result.ReturnValue);
            BetInSingleDoneSignal.Dispatch();
        }
    }

    public void MakeBetOutSingle(string reciept)
    {
        _signalRConnection[_hub.Name].Call(BET_OUT_SINGLE, MakeBetOutSingleDone,
            new BetOutRequest { PlayerId = PlayerIdModel.GetPlayerId(), DeviceID = PlayerIdModel.GetPlayerDeviceId(), Reciept = reciept });

    }

    private void MakeBetOutSingleDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result)
    {
        if (result.ReturnValue != null)
        {
            // Same order as the bet-in reply: credits first, then the done signal.
            UpdatePlayerCreditsSignal.Dispatch(result.ReturnValue);
            BetOutSingleDoneSignal.Dispatch();
        }
    }

    public void MakeBetInMultiple(BetModel[] data)
    {
        _signalRConnection[_hub.Name].Call(BET_IN_MULTIPLE, MakeBetInMultipleDone, 
            new BetInMultipleRequest { DeviceID = PlayerIdModel.GetPlayerDeviceId(), Data = data });
    }

    private void MakeBetInMultipleDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result)
    {
        if (result.ReturnValue != null)
        {
            // In and out multiple bets share UpdatePlayerAfterMultipleSignal and differ only in
            // the done signal.
            UpdatePlayerAfterMultipleSignal.Dispatch(result.ReturnValue);
            BetInMultipleDoneSignal.Dispatch();
        }
    }

    public void MakeBetOutMultiple(List<string> reciepts) {
        _signalRConnection[_hub.Name].Call(BET_OUT_MULTIPLE, MakeBetOutMultipleDone,
            new BetOutMultipleRequest { PlayerId = PlayerIdModel.GetPlayerId(), DeviceID = PlayerIdModel.GetPlayerDeviceId(), Reciepts = reciepts });

    }

    private void MakeBetOutMultipleDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result) {
        if (result.ReturnValue != null) {
            UpdatePlayerAfterMultipleSignal.Dispatch(result.ReturnValue);
            BetOutMultipleDoneSignal.Dispatch();
        }
    }

    public void CollectBonus(BonusTypeEnum bonusType)
    {
        _bonusType = bonusType;
        // Only the Daily bonus shows a loader; other types are collected without one.
        if (bonusType == BonusTypeEnum.Daily)
        {
            ShowLoaderSignal.Dispatch(string.Empty);
        }
        // The lambda passes this request's bonusType to the reply.
        _signalRConnection[_hub.Name].Call(COLLECT_BONUS, (x, y, z) => OnCollectBonusDone(x, y, z, bonusType), 
            new CollectBonusRequest { PlayerId = PlayerIdModel.GetPlayerId(), BonusType = bonusType });
    }

    private void OnCollectBonusDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result, BonusTypeEnum bonusType)
    {
        // A null result skips everything here, including hiding the Daily loader.
        if (result.ReturnValue != null)
        {
            if (bonusType == BonusTypeEnum.Daily)
            {
                HideUiLoaderSignal.Dispatch();
            }
            // Updates the player with the result and the type captured for this request.
            UpdatePlayerAfterAwardCurrencySignal.Dispatch(result.ReturnValue, bonusType);
        }
    }

    public void SendPurchasedData(PlacePurchaseRequest purchaseRequest)
    {
        _signalRConnection[_hub.Name].Call(SEND_PURCHASE_DATA, SendPurchasedDataDone, purchaseRequest);
    }

    private void SendPurchasedDataDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result)
    {
        if (result.ReturnValue != null)
        {
            UpdatePlayerAfterPurchaseSignal.Dispatch(result.ReturnValue);
        }
    }

    public void SendAwardCurrency(int amount, CurrencyProvider provider)
    {
        _signalRConnection[_hub.Name].Call(SEND_AWARD_CURRENCY, SendAwardCurrencyDone, new AwardCurrencyRequest() 
            { Amount = amount, PlayerId = PlayerIdModel.GetPlayerId(), Provider = provider});
    }

    private void SendAwardCurrencyDone(Hub matchHub, ClientMessage originalMessage, ResultMessage result)
    {
        if (result.ReturnValue != null)
        {
            // Awarded currency reuses the bonus signal, tagged as BonusTypeEnum.Award so listeners
            // can tell it apart.
            UpdatePlayerAfterAwardCurrencySignal.Dispatch(result.ReturnValue, BonusTypeEnum.Award);
        }
    }

    public void CloseConnection()
    {
        // Closing is skipped when already closed, so repeated calls do nothing.
        if (_signalRConnection.State != ConnectionStates.Closed) {
            _signalRConnection.Close();
        }
    }

    public void SubscribeToServerCallbacks()
    {
        // Match and odds updates go to the MultipleCallbacksHandlerView singleton; the other
        // pushes dispatch their raw arguments through signals.
        _signalRConnection[_hub.Name].On(UPDATE_MATCH_MULTIPLE, (hub, message) =>
        {
            MultipleCallbacksHandlerView.Instance.AddMatchCallback(message.Arguments);
        });

        _signalRConnection[_hub.Name].On(UPDATE_ODDS_MULTIPLE, (hub, message) =>
        {
            MultipleCallbacksHandlerView.Instance.AddOddsCallback(message.Arguments);
        });

        _signalRConnection[_hub.Name].On(SERVER_BET_OUT, (hub, message) =>
        {
            MakeServerBetOutSignal.Dispatch(message.Arguments);
        });

        _signalRConnection[_hub.Name].On(SERVER_MULTIPLAYER_BET_OUT, (hub, message) =>
        {
            OnReceiveMultiplayerBetOutSignal.Dispatch(message.Arguments);
        });

        _signalRConnection[_hub.Name].On(PLAYER_JOIN_CALLBACK, (hub, message) => {
            OnReceivePlayerJoinSignal.Dispatch(message.Arguments);
        });

        _signalRConnection[_hub.Name].On(SERVER_FORCE_LOGOUT, (hub, message) => {
            OnServerForceLogout(message.Arguments);
        });
    }

    /// <summary>
    /// Removes handlers by name, so each name here must match one used in
    /// SubscribeToServerCallbacks; all six are covered.
    /// </summary>
    public void UnSubscribeFromServerCallbacks()
    {
        _signalRConnection[_hub.Name].Off(UPDATE_MATCH_MULTIPLE);
        _signalRConnection[_hub.Name].Off(UPDATE_ODDS_MULTIPLE);
        _signalRConnection[_hub.Name].Off(SERVER_BET_OUT);
        _signalRConnection[_hub.Name].Off(SERVER_MULTIPLAYER_BET_OUT);
        _signalRConnection[_hub.Name].Off(PLAYER_JOIN_CALLBACK);
        _signalRConnection[_hub.Name].Off(SERVER_FORCE_LOGOUT);
    }

    private void OnServerForceLogout(object[] arguments) {
        // The pushed arguments are ignored; a fixed, unlocalized English message is shown with the
        // FbLogout locker state.
        ShowUIMessageSignal.Dispatch("Same Player ID just logged in from another device", UILockerState.FbLogout);
    }

    private void OnClosed(Connection connection){
        // The disconnect event is logged on every close; the no-internet popup only shows while
        // the app is not closing.
        SendGALogEventSignal.Dispatch("Tech Related", "Disconnected_state", AnalyticConstants.EVENT_ID);

        if (!AppModel.ApplicationClosed) {
            ShowUIMessageSignal.Dispatch(Localization.Get("PopUp_General_No_Internet"), UILockerState.Active);
        }
    }
    private void OnError(Connection connection, string reason) {
    }

    private void OnReconnecting(Connection connection){
        // The flag limits this to the first call per cycle: with three reconnecting events in a
        // row, only the first shows the loader and logs the event.
        if (_needToSendEventDuringReconnecting){
            ShowLoaderSignal.Dispatch(Localization.Get("Loader_Reconnecting"));
            SendGALogEventSignal.Dispatch("Tech Related", "Reconnection_in_progress", AnalyticConstants.EVENT_ID);
            _needToSendEventDuringReconnecting = false;
        }
    }
    private void OnReconnected(Connection connection){
        // Hides the reconnect loader and rearms the flag so a later drop shows it again.
        SendGALogEventSignal.Dispatch("Tech Related","Reconnection_successful", AnalyticConstants.EVENT_ID);

        HideUiLoaderSignal.Dispatch();
        _needToSendEventDuringReconnecting = true;
    }

    void OnPrepareRequestDelegate(Connection connection, HTTPRequest req, RequestTypes type)
    {
        // Headers are added only when absent, so a request prepared more than once does not get
        // duplicates.
        if (!req.HasHeader(HEADER_PLAYER_ID))
        {
            req.AddHeader(HEADER_PLAYER_ID, PlayerIdModel.GetPlayerId());
        }

        if (!req.HasHeader(HEADER_DEVICE_ID))
        {
            req.AddHeader(HEADER_DEVICE_ID, PlayerIdModel.GetPlayerDeviceId());
        }

        // Pinning is handed to SSLPinnerPreperator last, after both headers are set.
        SSLPinnerPreperator.PinSSL(connection, req, type);
    }
}
