/// <summary>
/// String constants for analytics reporting, grouped by the existing comments into screen names,
/// event categories, the actions under each category, user types, login states and multiplayer
/// keys. Each value is a fixed literal with no logic around it. Because they are const, their
/// values are copied into every caller when it is compiled, so changing one means rebuilding the
/// code that uses it.
/// </summary>
public class AnalyticConstants
{
    public const string LOBBY = "Lobby";
    public const string MULTIPLAYER_ROOM_LIST = "Multiplayer_Room_List";

    /// <summary>
    /// A plain integer constant. Nothing shown here explains what the value stands for.
    /// </summary>
    public const int EVENT_ID = 1;

    //Main Events
    public const string CATEGORY_FUNNEL = "User Acquisition Funnel";
    public const string CATEGORY_DAILY_PERFORMANCE = "Daily Performance";
    public const string CATEGORY_SOCIAL = "Social";
    public const string CATEGORY_TECH_RELATED = "Tech Related";

    //MainEvent -> Funnel
    public const string ACTION_INSTALL = "Install";
    public const string ACTION_NEW_FACEBOOK_LOGIN = "New_Facebook_Login";
    public const string ACTION_NEW_GUEST_LOGIN = "New_Guest_Login";
    public const string ACTION_FIRST_BET = "First_Bet";
    public const string ACTION_FIRST_5_BETS = "First_5_Bet";
    public const string ACTION_FIRST_10_BETS = "First_10_Bet";
    public const string ACTION_FIRST_MULTIBET = "First_Multibet";
    public const string ACTION_FIRST_5_MULTIBETS = "First_5_Multibet";
    public const string ACTION_FIRST_10_MULTIBETS= "First_10_Multibet";
    public const string ACTION_2nd_Visit = "2nd_Visit";
    public const string ACTION_3rd_Visit = "3rd_Visit";
    public const string ACTION_CASHIER_SCREEN = "Cashier_Screen";

    public const string ACTION_FIRST_DEPOSIT = "First_Deposit";
    public const string ACTION_CASHIER_PACKAGE = "Purchase_Package";
    /// <summary>
    /// Unlike most actions, these two values contain a space rather than an underscore, so anything
    /// matching on them must use the exact text.
    /// </summary>
    public const string ACTION_FIRST_TAPJOY = "First TapJoy";
    public const string ACTION_FIRST_ADCOLONY = "First AdColony";

    //MainEvent -> Daily Performance
    public const string ACTION_TOTAL_FB_LOGIN = "Total_Facebook_Login";
    public const string ACTION_TOTAL_GUEST_LOGIN = "Total_Guest_Login";
    /// <summary>
    /// This value is not derived from the constant's name, so searching reports by the name will
    /// not find it.
    /// </summary>
    public const string ACTION_DAILY_PINGS = "App activated";

    public const string ACTION_FREE_COINS_MAINSCREEN = "Free_Coins_Main_Screen";
    public const string ACTION_FREE_COINS_TAPJOY = "Free_Coins_Tapjoy";
    public const string ACTION_FREE_COINS_ADCOLONY = "Free_Coins_AdColony";
    public const string ACTION_FREE_COINS_FREE_50_COINS = "Free_Coins_Free50Coins";

    //MainEvent -> Social
    public const string ACTION_MY_PERFORMANCE_SCREEN = "My_Performance_screen";
    public const string ACTION_MEGAWIN_SCREEN = "MegaWin_screen";
    public const string ACTION_INVITE_FRIENDS_PRESSED = "Invite_Friends_Screen_Pressed";
    public const string ACTION_INVITE_FRIENDS_SCREEN = "Invite_Friends_Screen";

    //MainEnent -> Tech
    public const string ACTION_DISCONNECTED_STATE = "Disconnected_state";
    public const string ACTION_RECONNECTION_PROGRESS = "Reconnection_in_progress";
    public const string ACTION_RECONNECTION_SUCCESS = "Reconnection_successful";

    //Usertypes
    public const string USER_TYPE_FACEBOOK = "FB"; //    facebook
    public const string USER_TYPE_GUEST = "Guest"; //    guest

    //Login
    public const string LOGIN_BUTTON_STATE = "login_button_state";
    public const string LOGIN_BUTTON_PRESSED = "login_button_pressed";
    public const string LOGIN_BUTTON_UNPRESSED = "login_button_unpressed";

    //Multiplayer

    public const string MP_LOBBY_SCREEN = "MP_Lobby_screen";
    public const string MP_BETSIZE = "MP_BetSize";
    public const string MP_NEWROOM_BRONZE = "MP_BetSize_Bronze";
    public const string MP_NEWROOM_SILVER = "MP_BetSize_Silver";
    public const string MP_NEWROOM_GOLD = "MP_NewRoom_Gold";
    public const string MP_NEWROOM_PLATINUM = "MP_NewRoom_Platinum";
    public const string MP_NEWROOM_DIAMOND = "MP_NewRoom_Diamond";
    public const string MP_JOINBET = "MP_JoinBet";
    public const string MP_DECLINEBET = "MP_DeclineBet";

    public const string INVITE_5_FRIENDS = "5FriendsBonus_Invite";

}
