/*
 * Registers the device with OneSignal push notifications and turns each arriving notification into
 * model updates and UI signals. RegisterPushNotifications initializes OneSignal with
 * HandleNotification as its callback, tags the player id and applies the saved subscription
 * choice. HandleNotification branches on whether the splash screen has loaded. After it has
 * loaded, it fills PopUpNotificationModel and PushNotificationModel from the payload's Type and
 * dispatches a popup signal; before that, it only stores the payload. SplashScreenIsLoaded later
 * replays that stored payload through the deep-link methods, which set the models and, for some
 * types, open a scene or request room details.
 */
using Assets.Scripts.IOC.Signal;
using seldania.main.UI.Models;
using strange.extensions.mediation.impl;
using UnityEngine;
using System.Collections.Generic;
using seldania.main.app;

public class PushNotificationsView : View
{
	public const string ONESIGNAL_APP_ID = "YOUR_ONESIGNAL_APP_ID";
    private const string ONESIGNAL_TAG = "OBPlayerID";
    private const string INVITER = "Inviter";
    private const string INVITE_IMG = "InviterImg";
    private const string HOME_TEAM = "HomeTeam";
    private const string AWAY_TEAM = "AwayTeam";
    private const string ROOM_ID = "RoomId";
    private const string NOTIF_TYPE = "Type";
    private const string RECIEPT = "Reciept";
    private const string MATCH_ID = "MatchId";
    private const string MATCH_NAME = "MatchName";
    private const string NOTIF_TYPE_BETRESULT = "BetResult";
    private const string NOTIF_TYPE_MATCHSTARTING = "MatchStarting";
    private const string NOTIF_TYPE_MATCHENDED = "MatchEnded";
    private const string NOTIF_TYPE_INVITE = "Invite";
    /// <summary>
    /// key for oneSignalSubscription value
    /// 1 - on
    /// 0 - off
    /// </summary>
    private const string pp_OneSignalSubscription = "pp_OneSignalSubscription";

    //indicates whether we need to open deeplink page after app is loaded
    private bool _needToOpenDeepLinkAfterSplashScreenLoaded = false;
    /// <summary>
    /// Payload of the notification received before the splash screen loaded; it is null until then,
    /// and later payloads replace it.
    /// </summary>
    private Dictionary<string, object> _deepLinkData = null;

    public static string PlayerOneSignalID;

    /// <summary>
    /// Static flag set at the end of RegisterPushNotifications; WaitForOneSignalInitIE polls it to
    /// run deferred subscription changes.
    /// </summary>
    public static bool Inited = false;

    [Inject]
    public ApplicationModel ApplicationModel { get; set; }

    [Inject]
    public PopUpNotificationModel PopUpNotificationModel { get; set; }

    [Inject]
    public CreateInviteNotificationSignal CreateInviteNotificationSignal { get; set; }

    [Inject]
    public CreateMatchStartingNotificationSignal CreateMatchStartingNotificationSignal { get; set; }

    [Inject]
    public CreateMatchEndedNotificationSignal CreateMatchEndedNotificationSignal { get; set; }

    [Inject]
    public CreateBetoutNotificationSignal CreateBetoutNotificationSignal { get; set; }

    [Inject]
    public CreateTrackRealBetNotificationSignal CreateTrackRealBetNotificationSignal { get; set; }

    [Inject]
	public GetExtendedRoomDetailsCommandSignal GetExtendedRoomDetailsSignal { get; set; }

    [Inject]
    public SplashScreenLoadFinishedSignal SplashScreenLoadFinishedSignal { get; set; }

    [Inject]
    public RegisterPushNotificationsSignal RegisterPushNotificationsSignal { get; set; }

    [Inject]
    public ServerAzure Server { get; set; }

    [Inject]
    public PlayerIdModel PlayerIdModel { get; set; }

    [Inject]
    public PushNotificationModel PushNotificationModel { get; set; }

    [Inject]
    public ShowLobbySignal ShowLobbySignal { get; set; }

    [Inject]
    public ShowCarouselSceneSignal ShowCarouselSceneSignal { get; set; }

    [Inject]
    public SwitchPushNotificationSubscriptionSignal SwitchPushNotificationSubscriptionSignal { get; set; }

    public static bool OneSignalSubscriptionActive
    {
        // The preference is stored as an int, 1 for on and 0 for off. With nothing saved, the
        // default of 1 makes the subscription active.
        get { return PlayerPrefsJSON.GetInt(pp_OneSignalSubscription, 1) == 1; }
        set { PlayerPrefsJSON.SetInt(pp_OneSignalSubscription, value ? 1 : 0, true); }
    }

    protected override void Start()
    {
        base.Start();

        // Each listener added here is removed in OnDestroy, so the signals stop calling a
        // destroyed view.
        RegisterPushNotificationsSignal.AddListener(RegisterPushNotifications);
        SplashScreenLoadFinishedSignal.AddListener(SplashScreenIsLoaded);
        SwitchPushNotificationSubscriptionSignal.AddListener(SwitchPushNotificationSubscription);
    }


    protected override void OnDestroy()
    {
        base.OnDestroy();

        RegisterPushNotificationsSignal.RemoveListener(RegisterPushNotifications);
        SplashScreenLoadFinishedSignal.RemoveListener(SplashScreenIsLoaded);
        SwitchPushNotificationSubscriptionSignal.RemoveListener(SwitchPushNotificationSubscription);
    }

    private void RegisterPushNotifications()
    {
		OneSignal.Init(ONESIGNAL_APP_ID, NativePlatform.Instance.GetOnSignalGoogleProjectNumber(), HandleNotification);
		OneSignal.SendTag(ONESIGNAL_TAG, PlayerIdModel.GetPlayerId());
        // Turns off OneSignal's own alert for notifications received while the app is open.
        // HandleNotification handles those by dispatching the app's own notification signals.
        OneSignal.EnableInAppAlertNotification(false);

        // Inited is still false here, so this call is deferred. The coroutine checks once and
        // yields, then on the next frame sees Inited set by the following line and applies the
        // saved value.
        SwitchPushNotificationSubscription(OneSignalSubscriptionActive);
		Inited = true;
    }

    public void SwitchPushNotificationSubscription(bool value)
    {
        // Before registration the new value is neither saved nor sent; both happen together once
        // Inited becomes true.
        if (!Inited)
        {
            WaitForOneSignalInit(() => { OneSignalSubscriptionActive = value; OneSignal.SetSubscription(value); });
        }
        else
        {
            OneSignalSubscriptionActive = value;
            OneSignal.SetSubscription(value);
        }
    }

    public static void WaitForOneSignalInit(System.Action action)
    {
        // Runs on RoutineRunner because this method is static and has no view instance to host a
        // coroutine.
        RoutineRunner.Instance.StartCoroutine(WaitForOneSignalInitIE(action));
    }

    private static System.Collections.IEnumerator WaitForOneSignalInitIE(System.Action action)
    {
        while (!Inited)
        {
            // Polls once per frame; if registration never happens, the action never runs.
            yield return null;
        }
        action();
    }

    private void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        print("///notif start");
        print("Message: " + message);
        foreach (var item in additionalData)
        {
            print("[" + item.Key + "]: " + item.Value);
        }
        print("///notif end");

        // A notification that arrives before the splash screen has loaded is taken to be the one
        // whose tap launched the app. Its data is kept for SplashScreenIsLoaded instead of being
        // shown now.
        if (IsAppLaunchedByPushNotificationClick())
        {
            _needToOpenDeepLinkAfterSplashScreenLoaded = true;
            _deepLinkData = additionalData;
        }
        else
        {
            // A notification without a Type key is dropped. An unrecognised Type still sets
            // Message but dispatches nothing.
            if (!additionalData.ContainsKey(NOTIF_TYPE))
                return;

            PopUpNotificationModel.Message = message;

            switch (additionalData[NOTIF_TYPE].ToString())
            {
                case NOTIF_TYPE_BETRESULT:
                    CreateBetoutNotification(additionalData);
                    break;

                case NOTIF_TYPE_MATCHENDED:
                    CreateMatchDetailsNotification(additionalData, false);
                    break;

                case NOTIF_TYPE_MATCHSTARTING:
                    CreateMatchDetailsNotification(additionalData, true);
                    break;

                case NOTIF_TYPE_INVITE:
                    CreateInviteNotification(additionalData);
                    break;
            }
        }
    }

    private void CreateInviteNotification(Dictionary<string, object> notificationData)
    {
        // Inviter is required. The other invite fields are copied only when present, so absent
        // ones keep whatever an earlier notification left in the model.
        if (!notificationData.ContainsKey(INVITER))
            return;

        foreach (var item in notificationData)
        {
            if (item.Key.Equals(INVITER))
            {
                PopUpNotificationModel.InviterName = item.Value.ToString();
            }
            else if (item.Key.Equals(INVITE_IMG))
            {
                PopUpNotificationModel.InviterImage = item.Value.ToString();
            }
            else if (item.Key.Equals(HOME_TEAM))
            {
                PopUpNotificationModel.HomeTeam = item.Value.ToString();
            }
            else if (item.Key.Equals(AWAY_TEAM))
            {
                PopUpNotificationModel.AwayTeam = item.Value.ToString();
            }
            else if (item.Key.Equals(ROOM_ID))
            {
                PopUpNotificationModel.RoomId = item.Value.ToString();
            }
        }

        CreateInviteNotificationSignal.Dispatch();
    }

    private void CreateMatchDetailsNotification(Dictionary<string, object> notificationData, bool matchStart)
    {
        // Match notifications carry no receipt, so the previous one is cleared.
        PushNotificationModel.Reciept = string.Empty;
        PushNotificationModel.PushNotificationType = PushNotificationType.MATCHDETAILS;

        // Dictionary order is not defined, so when both HomeTeam and MatchName are present, either
        // one may set HomeTeam last.
        foreach (var item in notificationData)
        {
            if (item.Key.Equals(HOME_TEAM))
            {
                PopUpNotificationModel.HomeTeam = item.Value.ToString();
            }
            else if (item.Key.Equals(MATCH_NAME))
            {
                // MatchName holds both teams around " Vs. ": "A Vs. B" gives HomeTeam "A" and
                // AwayTeam "B". A name without the separator has no index 1 and throws.
                PopUpNotificationModel.HomeTeam = item.Value.ToString().Split(new string[] { " Vs. " }, System.StringSplitOptions.None)[0];
                PopUpNotificationModel.AwayTeam = item.Value.ToString().Split(new string[] { " Vs. " }, System.StringSplitOptions.None)[1];
            }
            else if (item.Key.Equals(MATCH_ID))
            {
                string matchId = item.Value.ToString();

                PopUpNotificationModel.MatchId = matchId;
                PushNotificationModel.MatchId = matchId;
            }
        }

        if (matchStart)
            CreateMatchStartingNotificationSignal.Dispatch();
        else
            CreateMatchEndedNotificationSignal.Dispatch();
    }


    private void CreateBetoutNotification(Dictionary<string, object> notificationData)
    {
        // Unlike match notifications, Reciept is only overwritten when the payload has one;
        // otherwise it keeps its earlier value.
        PushNotificationModel.PushNotificationType = PushNotificationType.BETOUT;

        foreach (var item in notificationData)
        {
            if (item.Key.Equals(RECIEPT))
            {
                PushNotificationModel.Reciept = item.Value.ToString();
            }
            else if (item.Key.Equals(MATCH_ID))
            {
                PushNotificationModel.MatchId = PopUpNotificationModel.MatchId = item.Value.ToString();
            }
            else if (item.Key.Equals(HOME_TEAM))
            {
                PopUpNotificationModel.HomeTeam = item.Value.ToString();
            }
            else if (item.Key.Equals(AWAY_TEAM))
            {
                PopUpNotificationModel.AwayTeam = item.Value.ToString();
            }
            else if (item.Key.Equals(MATCH_NAME))
            {
                var teams = item.Value.ToString().Split(new string[] { " Vs. " }, System.StringSplitOptions.None);
                PopUpNotificationModel.HomeTeam = teams[0];
                PopUpNotificationModel.AwayTeam = teams[1];
            }
        }

        CreateBetoutNotificationSignal.Dispatch();
    }

    private bool IsAppLaunchedByPushNotificationClick()
    {
        // Splash-screen state is the only sign of a launch by notification tap, so any
        // notification received before the splash loads counts as one.
        return !ApplicationModel.IsSplashScreenLoaded;
    }

    private void SplashScreenIsLoaded()
    {
        // Acts only when a payload was stored; the flag is tested first, so _deepLinkData is never
        // read while null. Unlike the live path, these handlers set models without dispatching
        // popup signals.
        if (_needToOpenDeepLinkAfterSplashScreenLoaded && _deepLinkData.ContainsKey(NOTIF_TYPE))
        {
            switch (_deepLinkData[NOTIF_TYPE].ToString())
            {
                case NOTIF_TYPE_BETRESULT:
                    CreateMatchBetOut();
                    break;

                case NOTIF_TYPE_MATCHENDED:
                    CreateMatchEnded();
                    break;

                case NOTIF_TYPE_MATCHSTARTING:
                    CreateMatchStarting();
                    break;
				
				case NOTIF_TYPE_INVITE:
					CreateInviteRoomDetails();
					break;
            }
        }
    }

    private void CreateInviteRoomDetails()
    {
        // The invite deep link needs only RoomId, which is passed to the room details request.
        if (_deepLinkData == null || !_deepLinkData.ContainsKey(ROOM_ID))
            return;

        string roomId = _deepLinkData[ROOM_ID].ToString();
        GetExtendedRoomDetailsSignal.Dispatch(roomId);
    }

    private void CreateMatchEnded()
    {
        // Reads MatchId directly, so a stored payload without it throws KeyNotFoundException. The
        // same holds in the other match handlers, and CreateMatchBetOut also needs Reciept.
        string matchId = _deepLinkData[MATCH_ID].ToString();

        // An ended match does not ask the lobby to focus the match; CreateMatchStarting sets this
        // flag to true.
        PushNotificationModel.FocusOnMatchInLobby = false;
        PushNotificationModel.MatchId = PopUpNotificationModel.MatchId = matchId;

        PushNotificationModel.Reciept = string.Empty;
        PushNotificationModel.PushNotificationType = PushNotificationType.MATCHDETAILS;
    }

    private void CreateMatchStarting()
    {
        string matchId = _deepLinkData[MATCH_ID].ToString();

        PushNotificationModel.FocusOnMatchInLobby = true;
        PushNotificationModel.MatchId = PopUpNotificationModel.MatchId = matchId;

        PushNotificationModel.Reciept = string.Empty;
        PushNotificationModel.PushNotificationType = PushNotificationType.MATCHDETAILS;

        // A starting match also opens the carousel scene for real-world matches.
        ShowCarouselSceneSignal.Dispatch(MatchTypeEnum.RealWorld);
    }

    private void CreateMatchBetOut()
    {
        string matchId = _deepLinkData[MATCH_ID].ToString();
        string reciept = _deepLinkData[RECIEPT].ToString();

        PushNotificationModel.MatchId = PopUpNotificationModel.MatchId = matchId;
        PushNotificationModel.Reciept = reciept;

        // FocusOnMatchInLobby is not touched here, so it keeps its previous value.
        PushNotificationModel.PushNotificationType = PushNotificationType.BETOUT;
    }
}
