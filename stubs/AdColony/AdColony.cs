// Stand-in for the AdColony SDK (ads): no video is available unless a test's own call makes one.
using System.Collections.Generic;
using UnityEngine;

public class AdColony : MonoBehaviour
{
    public delegate void V4VCResultDelegate(bool success, string name, int amount);

    public static V4VCResultDelegate OnV4VCResult;

    static AdColony()
    {
        StandIn.Engine.Resetting += () =>
        {
            OnV4VCResult = null;
            VideoZones.Clear();
            V4VCAmount = 0;
        };
    }

    /// <summary>Zones that have a video to show (set by tests only).</summary>
    public static readonly HashSet<string> VideoZones = new HashSet<string>();

    /// <summary>The reward a rewarded video of any zone gives (set by tests only).</summary>
    public static int V4VCAmount { get; set; }

    public static void Configure(string app_version, string app_id, params string[] zone_ids) { }

    public static bool IsVideoAvailable(string zone_id) { return VideoZones.Contains(zone_id); }

    public static bool IsV4VCAvailable(string zone_id) { return VideoZones.Contains(zone_id); }

    public static void ShowVideoAd(string zone_id) { VideoZones.Remove(zone_id); }

    public static void ShowV4VC(bool popup_result, string zone_id)
    {
        if (!VideoZones.Remove(zone_id)) return;
        OnV4VCResult?.Invoke(true, "coins", V4VCAmount);
    }
}
