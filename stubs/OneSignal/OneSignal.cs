// Stand-in for the OneSignal SDK (push notifications): records the registration, the tags and the
// subscription. A notification handed to it (by the host or a test) reaches the game's handler
// while subscribed; one handed over before registration is the one that launched the app and is
// delivered at registration.
using System.Collections.Generic;
using UnityEngine;

public class OneSignal : MonoBehaviour
{
    public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

    public static string AppId { get; private set; }
    public static bool Subscribed { get; private set; }
    public static readonly Dictionary<string, string> Tags = new Dictionary<string, string>();

    private static NotificationReceived handler;
    private static KeyValuePair<string, Dictionary<string, object>>? launch;

    static OneSignal()
    {
        StandIn.Engine.Resetting += () =>
        {
            AppId = null;
            Subscribed = false;
            Tags.Clear();
            handler = null;
            launch = null;
        };
    }

    public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate)
    {
        AppId = appId;
        handler = inNotificationDelegate;
        if (launch != null)
        {
            var opened = launch.Value;
            launch = null;
            handler(opened.Key, opened.Value, false);
        }
    }

    public static void SendTag(string tagName, string tagValue) { Tags[tagName] = tagValue; }

    public static void EnableInAppAlertNotification(bool enable) { }

    public static void SetSubscription(bool enable) { Subscribed = enable; }

    /// <summary>A notification for this device: handled now once registered, else kept as the one that launches the app.</summary>
    public static void Notify(string message, Dictionary<string, object> additionalData)
    {
        if (handler == null) launch = new KeyValuePair<string, Dictionary<string, object>>(message, additionalData);
        else if (Subscribed) handler(message, additionalData, true);
    }
}
