/*
 * Turns each create-notification signal into a card in the notifications view, building the card's
 * text from fields already set on PopUpNotificationModel. OnRegister first gives the model the
 * view's transform and grid, then subscribes. The model must be filled before a signal is
 * dispatched, because each handler reads it at that moment. The starting, ended and bet-out
 * signals share one handler and one card layout.
 */
using Assets.Scripts.IOC.Signal;
using strange.extensions.mediation.impl;

/// <summary>
/// Makes a card for each in-app notification from what PopUpNotificationModel holds.
/// </summary>
public class PopUpNotificationsMediator : Mediator
{
    [Inject] public PopUpNotificationsView View { get; set; }
    [Inject] public PopUpNotificationModel PopUpNotificationModel { get; set; }
    [Inject] public CreateInviteNotificationSignal CreateInviteNotificationSignal { get; set; }
    [Inject] public CreateRoomJoinedNotificationSignal CreateRoomJoinedNotificationSignal { get; set; }
    [Inject] public CreateMatchStartingNotificationSignal CreateMatchStartingNotificationSignal { get; set; }
    [Inject] public CreateMatchEndedNotificationSignal CreateMatchEndedNotificationSignal { get; set; }
    [Inject] public CreateBetoutNotificationSignal CreateBetoutNotificationSignal { get; set; }
    [Inject] public CreateTrackRealBetNotificationSignal CreateTrackRealBetNotificationSignal { get; set; }

    public override void OnRegister()
    {
        // Stored on the model so that code holding only the model can reach the panel and its
        // grid.
        PopUpNotificationModel.PopupNotifications = View.transform;
        PopUpNotificationModel.GridNotifications = View.Grid;
        CreateInviteNotificationSignal.AddListener(Invite);
        CreateRoomJoinedNotificationSignal.AddListener(RoomJoined);
        CreateMatchStartingNotificationSignal.AddListener(MatchNews);
        CreateMatchEndedNotificationSignal.AddListener(MatchNews);
        CreateBetoutNotificationSignal.AddListener(MatchNews);
        CreateTrackRealBetNotificationSignal.AddListener(TrackRealBet);
    }

    public override void OnRemove()
    {
        CreateInviteNotificationSignal.RemoveListener(Invite);
        CreateRoomJoinedNotificationSignal.RemoveListener(RoomJoined);
        CreateMatchStartingNotificationSignal.RemoveListener(MatchNews);
        CreateMatchEndedNotificationSignal.RemoveListener(MatchNews);
        CreateBetoutNotificationSignal.RemoveListener(MatchNews);
        CreateTrackRealBetNotificationSignal.RemoveListener(TrackRealBet);
    }

    /// <summary>
    /// Built again on each read, so HomeTeam "A" and AwayTeam "B" give "A vs. B".
    /// </summary>
    string Match
    {
        get { return PopUpNotificationModel.HomeTeam + " vs. " + PopUpNotificationModel.AwayTeam; }
    }

    void Invite()
    {
        // The text is the inviter's name and then the match, for example "X: A vs. B", and the
        // card is given the room id.
        View.AddCard<InviteNotificationView>("InviteCard").Init(PopUpNotificationModel.InviterName + ": " + Match, PopUpNotificationModel.RoomId);
    }

    void RoomJoined()
    {
        // Uses the same invite card, but its text is the model's message as it stands.
        View.AddCard<InviteNotificationView>("InviteCard").Init(PopUpNotificationModel.Message, PopUpNotificationModel.RoomId);
    }

    void MatchNews()
    {
        // The null second argument means these cards carry no room id.
        View.AddCard<BetoutNotificationView>("BetoutCard").Init(Match + ": " + PopUpNotificationModel.Message, null);
    }

    void TrackRealBet()
    {
        // The text comes from the localization table, not from the model.
        View.AddCard<BetoutNotificationView>("BetoutCard").Init(Localization.Get("TrackRealBet"), null);
    }
}
