// Stand-in for the Google Analytics plugin: records what is sent, for tests to read.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public static GoogleAnalyticsV3 instance;

    /// <summary>Each event as "category/action/label/value" and each screen as "screen/title".</summary>
    public readonly List<string> Sent = new List<string>();

    void Awake() { instance = this; }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Sent.Add(eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value);
    }

    public void LogScreen(string title) { Sent.Add("screen/" + title); }
}
