/*
 * Runs the room details screen. OnRegister ties the view's buttons and several app-wide signals to
 * handlers, and OnRemove unties them. ShowView stores the chosen room in RoomDetailsModel, fills
 * the view from that cached model and registers a back action. It then asks the server for the
 * same room, and the callback swaps the fresh model in only if that room is still selected.
 * UpdateBetters and UpdateMatch apply live pushes only while the view is shown and only when the
 * push concerns the selected room or match. Closing clears the view's panels, removes the back
 * action and, except on relogin, reloads the room list.
 */
using System;
using Assets.Scripts.IOC.Command;
using Assets.Scripts.IOC.Model;
using Assets.Scripts.IOC.Service.Server.Multiplayer.Request;
using Assets.Scripts.IOC.Service.ServerAzure;
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.Messages;
using Facebook.Unity;
using strange.extensions.mediation.impl;
using Assets.Scripts.IOC.Signal;
using UnityEngine;

public class RoomDetailsMediator : Mediator 
{
    /// <summary>
    /// These injected properties are set before OnRegister runs. Server and ServerAzure share the
    /// type ServerAzure: ShowView calls through Server and SendRequestToServer through ServerAzure.
    /// </summary>
    [Inject] public RoomDetailsView View { get; set; }
    [Inject] public ApplicationModel AppModel { get; set; }
    [Inject] public GameInfoModel GameInfoModel { get; set; }
    [Inject] public ServerAzure Server { get; set; }


    [Inject] public ShowRoomDetailsSignal ShowRoomDetailsSignal { get; set; }
    [Inject] public SetMatchTimerCommandSignal SetMatcheTimerSignal { get; set; }
    [Inject] public ShowRoomPeopelsSignal LoadRoomPeopelsSignal { get; set; }
    [Inject] public RoomDetailesModel RoomDetailsModel { get; set; }
    [Inject] public ShowRoomBetInSignal ShowRoomBetInSignal { get; set; }
    [Inject] public HideRoomDetailesSignal HideRoomDetailesSignal { get; set; }
    [Inject] public UpdateMatchSignal UpdateMatchSignal { get; set; }
    [Inject] public UpdateRoomBettersSignal UpdateRoomBettersSignal { get; set; }
    [Inject] public ShowMessageBoxSignal ShowMessageBoxSignal { get; set; }
    [Inject] public LogInLogOutHandlerSignal LogInLogOutHandlerSignal { get; set; }
    [Inject] public ShowWebStreamSignal ShowWebStreamSignal { get; set; }
    [Inject] public PopUpNotificationModel PopUpNotificationModel { get; set; }
    [Inject] public ShareFacebookCommandSignal ShareFacebookCommandSignal { get; set; }
    [Inject] public CreateRoomModel CreateRoomModel { get; set; }
    [Inject] public SendGALogEventSignal SendGALogEventSignal { get; set; }
    [Inject] public ShowLobbySignal ShowLobbySignal { get; set; }
    [Inject] public ServerAzure ServerAzure { get; set; }
    [Inject] public PlayerIdModel PlayerIdModel { get; set; }
    [Inject] public MPFilterModel MPFilterModel { get; set; }
    [Inject] public TennisScoreViewUpdateSignal TennisScoreViewUpdateSignal { get; set; }
    [Inject] public ShowFriendsListFromRoomDetailsSignal ShowFriendsListFromRoomDetailsSignal { get; set; }
    [Inject] public PlayerInfoModel PlayerInfoModel { get; set; }

    /// <summary>
    /// Replaced on every ShowView; the callback matches answers by room id, not by this field.
    /// </summary>
    private GetSpecificMultiplayerRoomRequest _request;

    /// <summary>
    /// Each listener added here has a matching RemoveListener in OnRemove. Keep the two lists in
    /// step, or a removed mediator would still receive dispatches.
    /// </summary>
    public override void OnRegister()
    {
        View.Init();
        RoomDetailsModel.RoomDetailsView = View;
        View.RejectClicked.AddListener(OnRejectClick);
        View.BackClicked.AddListener(CloseRoomDetailes);
        View.ShareClicked.AddListener(FacebookShare);
        View.BettersClicked.AddListener(ShowBetters);
        View.JoinRoom.AddListener(OpenBetIn);
        View.InternalShowWebStreamSignal.AddListener(ShowWebStream);
        ShowRoomDetailsSignal.AddListener(ShowView);
        HideRoomDetailesSignal.AddListener(CloseRoomDetailes);
        UpdateMatchSignal.AddListener(UpdateMatch);
        UpdateRoomBettersSignal.AddListener(UpdateBetters);
        ShowLobbySignal.AddListener(CloseIfRelogin);
        // Timer ticks go straight to the view's own handlers; the mediator only restarts the timer
        // through SetMatcheTimerSignal.
        View.timer.TimerEvent.AddListener(View.SetTimers);
        View.timer.EmptyTimerSignal.AddListener(View.DisableLiveTimer);
        View.InternalInviteButtonPressedSignal.AddListener(InviteButtonPressed);
    }
    public override void OnRemove()
    {
        View.RejectClicked.RemoveListener(OnRejectClick);
        View.BackClicked.RemoveListener(CloseRoomDetailes);
        View.ShareClicked.RemoveListener(FacebookShare);
        View.JoinRoom.RemoveListener(OpenBetIn);
        View.BettersClicked.RemoveListener(ShowBetters);
        View.InternalShowWebStreamSignal.RemoveListener(ShowWebStream);
        HideRoomDetailesSignal.RemoveListener(CloseRoomDetailes);
        ShowRoomDetailsSignal.RemoveListener(ShowView);
        UpdateMatchSignal.RemoveListener(UpdateMatch);
        UpdateRoomBettersSignal.RemoveListener(UpdateBetters);
        ShowLobbySignal.RemoveListener(CloseIfRelogin);
        View.timer.TimerEvent.RemoveListener(View.SetTimers);
        View.timer.EmptyTimerSignal.RemoveListener(View.DisableLiveTimer);
        View.InternalInviteButtonPressedSignal.RemoveListener(InviteButtonPressed);
        // Exit is called only after every listener has been detached.
        View.Exit();
    }

    void InviteButtonPressed()
    {
        // Reads SelectedRoomModel, so it relies on ShowView having set a room first.
        ShowFriendsListFromRoomDetailsSignal.Dispatch(RoomDetailsModel.SelectedRoomModel.RoomId);
    }

    void FacebookShare(bool win, string homeTeam, string awayTeam) 
    {
        string result = ((win) ? "won" : "lost");
        string shareText = 
            "I have just " + result + " in " + homeTeam + 
            " VS. " + awayTeam + " BET";
        ShareFacebookCommandSignal.Dispatch(shareText);
    }

    private void UpdateBetters(string roomId, PlayerInfoModel joinedPlayer, SelectedOddSideEnum side)
   {
        // Pushes are dropped while the view is hidden or when they belong to another room.
        if (View.GameObject.activeInHierarchy == false || RoomDetailsModel.SelectedRoomModel.RoomId != roomId)
            return;

        // roomModel is the same reference as SelectedRoomModel, so the counts read after AddBetter
        // include the new player.
        MultiplayerRoomModel roomModel = RoomDetailsModel.SelectedRoomModel;
        RoomDetailsModel.SelectedRoomModel.AddBetter(joinedPlayer, side);
        View.SetPeopleMeter(roomModel.HomeBetters.Count,roomModel.DrawBetters.Count,roomModel.AwayBetters.Count);

        // Both totals are the stake times all betters on every side; for example, a stake of 100
        // with 2 home, 1 draw and 3 away betters gives 600.
        int bank = roomModel.RoomStake * (roomModel.HomeBetters.Count + roomModel.DrawBetters.Count + roomModel.AwayBetters.Count);
        int count = roomModel.RoomGoldenBallStake * (roomModel.HomeBetters.Count + roomModel.DrawBetters.Count + roomModel.AwayBetters.Count);

        View.FillView(roomModel.RoomMatch.Stadium,
                      roomModel.RoomMatch.MatchLeague.LeagueName,
                      roomModel.RoomMatch.HomeTeam.TeamName,
                      roomModel.RoomMatch.AwayTeam.TeamName,
                      bank,
                      count,
                      roomModel.RoomMatch.Status,
                      roomModel.RoomMatch.MatchId);

        TennisScoreViewUpdateSignal.Dispatch(roomModel.RoomMatch);

        // A player already in the room sees what they can win; otherwise the join panel follows
        // the room type, and other room types get neither panel.
        if (RoomDetailsModel.IsPlayerInRoom)
        {
            View.SetToWinContainer(roomModel.RoomStake, roomModel.RoomGoldenBallStake, RoomDetailsModel.CreditsToWin, RoomDetailsModel.BallsToWin);
        }
        else
        {
            switch (RoomDetailsModel.SelectedRoomModel.RoomType)
            {
                case RoomTypeEnum.Public: View.SetPublicJoinContainer(roomModel.RoomStake, roomModel.RoomGoldenBallStake); break;
                case RoomTypeEnum.Private: View.SetPrivateJoinContainer(roomModel.RoomStake, roomModel.RoomGoldenBallStake); break;
            }
        }

        // The header above used totals computed from the better count, while this call passes the
        // pot values held on the room model itself.
        View.UpdateBank(roomModel.TotalPot, roomModel.TotalGoldenBalls);
    }

    private void UpdateMatch(MatchModel model)
    {
        // Guards every reference before any member is read; Unity's == also reports a destroyed
        // game object as null.
        if (gameObject == null || model == null || View == null || View.GameObject == null || RoomDetailsModel == null || RoomDetailsModel.SelectedRoomModel == null)
        {
            return;
        }
        // Only updates for the selected room's match are shown, and only while the view is active.
        if (View.GameObject.activeInHierarchy == false || RoomDetailsModel.SelectedRoomModel.RoomMatchId != model.MatchId)
        {
            return;
        }
        View.SetStatus(model.Status);

        View.FillScoreContainer(model.IsLive, model.HomeScore, model.AwayScore, model.SetScore, model.MatchSport.SportName);

        // Only a sport name exactly equal to "Tennis" also gets the tennis score update.
        if (model.MatchSport.SportName == "Tennis")
        {
            TennisScoreViewUpdateSignal.Dispatch(model);
        }
        // Every accepted update restarts the timer from the new match data.
        SetMatcheTimerSignal.Dispatch(View.timer, model);        
    }

    void OpenBetIn()
    {
        // Joining needs a Facebook login. A logged-in player is sent to the cashier for coins
        // first, then for golden balls, and the bet-in screen opens only when both are enough.
        if (FB.IsLoggedIn)
        {
            if (!RoomDetailsModel.HaveEnoughBankRoll)
            {
                AppModel.PopUpCashier.OpenPopupOnCoins();
            }
            else if (!RoomDetailsModel.HaveEnoughGoldenBalls)
            {
                AppModel.PopUpCashier.OpenPopupOnGoldeBalls();
            }
            else
            {
                ShowRoomBetInSignal.Dispatch();
            }

            return;
        }


        // A guest instead gets a message box whose button sends "logout_as_guest" to the login
        // handler.
        MessageBoxInfo message = new MessageBoxInfo()
        {
            MessageType = PopUpMessageType.FacebookLoginization,
            Message = "To join rooms you have to be login with Facebook",
            ButtonCallBack = () =>
                {   
                    LogInLogOutHandlerSignal.Dispatch("logout_as_guest");
                }
        };

        ShowMessageBoxSignal.Dispatch(message);
    }

    void OnRejectClick()
    {
        // The decline is logged as an analytics event before the view closes.
        SendGALogEventSignal.Dispatch("Daily Performance", "MP_DeclineBet", AnalyticConstants.EVENT_ID);
        CloseRoomDetailes();
    }

    /// <summary>
    /// The same method group is passed to AddBackAction in ShowView and to RemoveBackAction in
    /// CloseIfRelogin.
    /// </summary>
    void BackAction()
    {
        CloseRoomDetailes();
    }

    void CloseRoomDetailes()
    {
        // If the view is already hidden this returns at once, so repeated back or hide signals
        // reload the room list only once.
        if (!View.GameObject.activeSelf)
            return;

        CloseIfRelogin();

        MPFilterModel.LoadRooms();
    }

    /// <summary>
    /// Closes without reloading rooms; ShowLobbySignal calls it directly. Each content panel is
    /// cleared before the view is hidden.
    /// </summary>
    void CloseIfRelogin()
    {
        BackButtonController.Instance.RemoveBackAction(BackAction);
        View.ClearBravestBetters();
        View.ClearTeams();
        View.ClearHeadToHead();
        View.ClearContentLastGames();
        View.ClearStandings();
        View.CloseView();
    }

    private void ShowBetters(SelectedOddSideEnum oddSide)
    {
        bool isActiveDraw = RoomDetailsModel.SelectedRoomModel.RoomMatch.IsActiveDraw;
        // With no active draw, a Draw request is shown as Home: tapping Draw when IsActiveDraw is
        // false stores Home before the people list loads.
        var side = (!isActiveDraw && oddSide == SelectedOddSideEnum.Draw) ? SelectedOddSideEnum.Home : oddSide;

        RoomDetailsModel.SelectedBetSide = side;
        LoadRoomPeopelsSignal.Dispatch();
    }

    void ShowView(MultiplayerRoomModel roomModel)
    {
        // Extended match info is requested first and the room is fetched again at the end; in
        // between, the view is filled from the passed model.
        Server.GetExtendedMatchInfo(roomModel.RoomMatchId, true);

        BackButtonController.Instance.AddBackAction(BackAction, gameObject.name);

        int homeTeamCountryId = ApplicationModel.GetTeamCountryId(roomModel.RoomMatch.HomeTeam);
        int awayTeamCountryId = ApplicationModel.GetTeamCountryId(roomModel.RoomMatch.AwayTeam);

        View.SetCountryFlag(homeTeamCountryId, awayTeamCountryId);

        // The lines below read RoomDetailsModel.SelectedRoomModel, so it has to be set here first.
        RoomDetailsModel.SelectedRoomModel = roomModel;
        int bank = roomModel.RoomStake * (roomModel.HomeBetters.Count + roomModel.DrawBetters.Count + roomModel.AwayBetters.Count);
        int count = roomModel.RoomGoldenBallStake * (roomModel.HomeBetters.Count + roomModel.DrawBetters.Count + roomModel.AwayBetters.Count);

        View.FillView(roomModel.RoomMatch.Stadium,
                      roomModel.RoomMatch.MatchLeague.LeagueName,
                      roomModel.RoomMatch.HomeTeam.TeamName,
                      roomModel.RoomMatch.AwayTeam.TeamName,
                      bank,
                      count,
                      roomModel.RoomMatch.Status,
                      roomModel.RoomMatch.MatchId);

        TennisScoreViewUpdateSignal.Dispatch(roomModel.RoomMatch);

        View.ShowStreamButton(SportTypes.CanShowStreamButton(roomModel.RoomMatch.MatchSport.SportName));
        View.SetPeopleMeter(roomModel.HomeBetters.Count,roomModel.DrawBetters.Count,roomModel.AwayBetters.Count);

        // The invite button shows for every public room, and for a private room only when the
        // current player created it.
        bool inviteButtonActive = RoomDetailsModel.SelectedRoomModel.RoomType == RoomTypeEnum.Public || (RoomDetailsModel.SelectedRoomModel.RoomType == RoomTypeEnum.Private && RoomDetailsModel.SelectedRoomModel.CreatingPlayer.PlayerId == PlayerInfoModel.PlayerId);
        View.SetInviteButtonActiveState(inviteButtonActive);

        if (RoomDetailsModel.IsPlayerInRoom)
        {
            View.SetToWinContainer(roomModel.RoomStake, roomModel.RoomGoldenBallStake, RoomDetailsModel.CreditsToWin, RoomDetailsModel.BallsToWin);
        }
        else
        {
            switch (RoomDetailsModel.SelectedRoomModel.RoomType)
            {
                case RoomTypeEnum.Public: View.SetPublicJoinContainer(roomModel.RoomStake, roomModel.RoomGoldenBallStake); break;
                case RoomTypeEnum.Private: View.SetPrivateJoinContainer(roomModel.RoomStake, roomModel.RoomGoldenBallStake); break;
            }
        }

        View.GameObject.SetActive(true);
        View._pages.Clear();
        View.MatchDetailsSetActive(true);
        View._slider.Init(1);
        View.ResetPosition();
        View.FillScoreContainer(roomModel.RoomMatch.IsLive, roomModel.RoomMatch.HomeScore, roomModel.RoomMatch.AwayScore,
                                roomModel.RoomMatch.SetScore, roomModel.RoomMatch.MatchSport.SportName);
        // The stake image follows the tier whose coin amount equals the stake exactly; see
        // DefineStakeType.
        View.SetStakeImage(DefineStakeType(roomModel.RoomStake));
        View.SetSportImages(roomModel.RoomMatch.MatchSport.SportName, "sportType_" + roomModel.RoomMatch.MatchSport.SportId);
        SetMatcheTimerSignal.Dispatch(View.timer, RoomDetailsModel.SelectedRoomModel.RoomMatch);

        // The result panel shows only for a player in a room whose match has ended. A win shows
        // CreditsToWin and BallsToWin, a loss shows the stakes: losing a room with stakes 100 and
        // 2 shows 100 and 2.
        if (RoomDetailsModel.IsPlayerInRoom && roomModel.RoomMatch.Status == MatchStatusEnum.Ended)
        {
            bool win = PopUpNotificationModel.IsWin;
            int creditsValue = 0;
            int ballsValue = 0;
            if (win)
            {
                creditsValue = RoomDetailsModel.CreditsToWin;
                ballsValue = RoomDetailsModel.BallsToWin;
            }
            else
            {
                creditsValue = roomModel.RoomStake;
                ballsValue = roomModel.RoomGoldenBallStake;
            }

            View.ShowWinLosePanel(win, roomModel.RoomFinalSide, creditsValue, ballsValue);
        }
        else
        {
            View.DisableWinLosePanels();
        }

        if (CreateRoomModel.ShareCreation)
        {
            // The flag is cleared before dispatching, so a created room is shared once.
            CreateRoomModel.ShareCreation = false;
            ShareFacebookCommandSignal.Dispatch("I've created new " + RoomDetailsModel.SelectedRoomModel.RoomType.ToString() + " bet room " + roomModel.RoomMatch.HomeTeam.TeamName + " vs. " + roomModel.RoomMatch.AwayTeam.TeamName + ". Place your bets!");
        }
        // Runs last, after the view already shows the cached room data.
        SendRequestToServer();
    }

    private void SendRequestToServer()
    {
        // Asks for the selected room along with the current player's id; the answer arrives in
        // GetSpecificMultiplayerRoomCallback.
        _request = new GetSpecificMultiplayerRoomRequest
        {
            RoomId = RoomDetailsModel.SelectedRoomModel.RoomId,
            PlayerId = PlayerIdModel.GetPlayerId()
        };

        ServerAzure.GetSpecificMultiplayerRoom(_request, GetSpecificMultiplayerRoomCallback);
    }

    private void GetSpecificMultiplayerRoomCallback(Hub hub, ClientMessage originalMessage, ResultMessage result)
    {
        // A null result keeps the cached model; a valid one for the room still selected replaces
        // it as a whole, and the timer is restarted from the fresh match data.
        MultiplayerRoomModel model = result.ReturnValue != null ? ParseRoomData(result.ReturnValue) : null;
        // Comparing with the room selected now drops late answers for a room the user has already
        // left.
        if (model != null && model.RoomId == RoomDetailsModel.SelectedRoomModel.RoomId)
        {
            RoomDetailsModel.SelectedRoomModel = model;
            SetMatcheTimerSignal.Dispatch(View.timer, RoomDetailsModel.SelectedRoomModel.RoomMatch);
        }
    }

    private MultiplayerRoomModel ParseRoomData(object roomData)
    {
        // Converts the untyped hub return value by writing it to JSON and reading it back, so its
        // field names must match MultiplayerRoomModel.
        var dataToStr = LitJson.JsonMapper.ToJson(roomData);
        return LitJson.JsonMapper.ToObject<MultiplayerRoomModel>(dataToStr);
    }

    void ShowWebStream()
    {
        ShowWebStreamSignal.Dispatch(RoomDetailsModel.SelectedRoomModel.RoomMatch.MatchId.ToString(), true);
    }

    /// <summary>
    /// Maps a stake to a tier only on exact equality with the configured amounts, checked from
    /// Bronze upward. A stake matching no tier gives None, and if two tiers share an amount the
    /// earlier one wins.
    /// </summary>
    private RoomStakeTypeEnum DefineStakeType(int stake)
    {
        if (stake == GameInfoModel.BronzeMultiplayerCoins)
        {
            return RoomStakeTypeEnum.Bronze;
        }

        if (stake == GameInfoModel.SilverMultiplayerCoins)
        {
            return RoomStakeTypeEnum.Silver;
        }

        if (stake == GameInfoModel.GoldMultiplayerCoins)
        {
            return RoomStakeTypeEnum.Gold;
        }

        if (stake == GameInfoModel.PlatinumMultiplayerCoins)
        {
            return RoomStakeTypeEnum.Platinum;
        }

        if (stake == GameInfoModel.DiamondMultiplayerCoins)
        {
            return RoomStakeTypeEnum.Diamond;
        }

        return RoomStakeTypeEnum.None;
    }

    /// <summary>
    /// Unity calls this on pause and on resume. Pausing does nothing; on resume with a room shown,
    /// the match timer is restarted from that room's match.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (!View.GameObject.activeSelf || RoomDetailsModel.SelectedRoomModel == null)
        {
            return;
        }

        if (!pauseStatus)
        {
            SetMatcheTimerSignal.Dispatch(View.timer, RoomDetailsModel.SelectedRoomModel.RoomMatch);
        }
    }
}
