/*
 * Shows an ad for the placement chosen on this component. Awake subscribes to Tapjoy's connect
 * events and to the static placement show and dismiss events, and OnDestroy removes those
 * handlers. Once Tapjoy connects, a placement named after the enum value is created and its
 * content is requested ahead of time. Show sends RP_Click, Click_On_BetIn_button and
 * Stream_Functionality to AdColony video, and the other placements to that Tapjoy placement.
 */
using UnityEngine;
using TapjoyUnity;

public class TapjoyItem : MonoBehaviour
{
    private TJPlacement _placement;
    public static bool RealWorldFTUECompleted = false;
    public enum Placements
    {
        AppLaunch,
        Stream_Functionality,
        ClockStopped_Contextual,
        ClockPaused_Contextual,
        Statistics_Unlock_Contextual,
        RP_Click,
        Click_On_BetIn_button
    }
    public Placements placement;

    private void Awake()
    {
        Tapjoy.OnConnectSuccess += Tapjoy_OnConnected;
        Tapjoy.OnConnectFailure += Tapjoy_OnConnectFailure;
        TJPlacement.OnContentShow += OnContentShow;
        TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
    }
    private void OnDestroy()
    {
        Tapjoy.OnConnectSuccess -= Tapjoy_OnConnected;
        Tapjoy.OnConnectFailure -= Tapjoy_OnConnectFailure;
        TJPlacement.OnContentShow -= OnContentShow;
        TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
    }
    public void Show()
    {
        // The first RP_Click or bet-in click only stores a flag in PlayerPrefsJSON and shows
        // nothing. Later clicks fall through to the AdColony branch.
        if (placement == Placements.RP_Click && PlayerPrefsJSON.GetInt("RP_First_Click") == 0)
        {
            PlayerPrefsJSON.SetInt("RP_First_Click", 1, true);
            return;
        }
        else if (placement == Placements.Click_On_BetIn_button && PlayerPrefsJSON.GetInt("Bet_First_Click") == 0)
        {
            PlayerPrefsJSON.SetInt("Bet_First_Click", 1, true);
            return;
        }
        else if (placement == Placements.RP_Click || placement == Placements.Stream_Functionality ||
            placement == Placements.Click_On_BetIn_button)
        {
            string zoneId = string.Empty;
            if (placement == Placements.RP_Click)
            {
                zoneId = "YOUR_ADCOLONY_ZONE_ID_RP_CLICK";
            }
            else if (placement == Placements.Stream_Functionality)
            {
                zoneId = "YOUR_ADCOLONY_ZONE_ID_STREAM";
            }
            else
            {
                zoneId = "YOUR_ADCOLONY_ZONE_ID_BET_IN";
            }

            if (AdColony.IsVideoAvailable(zoneId))
            {
                AdColony.ShowVideoAd(zoneId);
            }
            return;
        }
        else if (_placement == null)
        {
            return;
        }

        if (_placement.IsContentReady())
        {
            _placement.ShowContent();
        }
        else
        {
            // The content is not ready yet, so ask for it here so that a later Show can display
            // it.
            _placement.RequestContent();
        }
    }
    private void Tapjoy_OnConnected()
    {
        _placement = TJPlacement.CreatePlacement(placement.ToString()); 
        _placement.RequestContent();
    }

    private void Tapjoy_OnConnectFailure()
    {
        Debug.LogError("Tapjoy Connect Failure");
    }
   
    /// <summary>
    /// The show and dismiss events are static, so every instance receives them for any placement.
    /// Each instance then requests new content for the placement passed in, which keeps that
    /// placement loaded for the next Show.
    /// </summary>
    private void OnContentShow(TJPlacement placement)
    {
        placement.RequestContent();
    }

    private void HandlePlacementContentDismiss(TJPlacement placement)
    {
        placement.RequestContent();
    }

}
