// Stand-in for the Google Analytics plugin: records what is sent, for tests to read.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public static GoogleAnalyticsV3 instance;

    public readonly List<string> Sent = new List<string>();

    void Awake() { instance = this; }
}
