public enum PushNotificationType
{
    NONE,
    BETOUT,
    MATCHDETAILS
};

/// <summary>
/// Holds the match and receipt of the notification to open after loading.
/// </summary>
public class PushNotificationModel
{
    public string MatchId { get; set; }
    public string Reciept { get; set; }
    public PushNotificationType PushNotificationType;

    //used to choose proper tab in lobby when pushnotification arrives
    public bool FocusOnMatchInLobby;

    /// <summary>
    /// Clears only the ids; the notification type and lobby focus flag keep their values.
    /// </summary>
    public void Reset()
    {
        MatchId = string.Empty;
        Reciept = string.Empty;
    }

}
