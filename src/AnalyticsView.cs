using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.IOC.Signal;
using Assets.Scripts.Models.Enum;
using UnityEngine;
using Analytics = UnityEngine.Analytics;

public class AnalyticsView : strange.extensions.mediation.impl.View
{
    [Inject]
    public ApplicationModel AppModel { get; set; }
    [Inject]
    public GetPlayerInfoRequest RegistrationPlayerInfo { get; set; }
    [Inject]
    public PlayerInfoModel InGamePlayerInfo { get; set; } 
    [Inject]
    public SendGALogEventSignal SendGALogEventSignal { get; set; }
    [Inject]
    public GetPlayerInfoRequest GetPlayerInfoRequest { get; set; }
    [Inject]
    public SendUnityAnalyticsEventSignal SendUnityAnalyticsEventSignal { get; set; }

    bool _didApplicationBecomeActive = false;

    protected override void Start()
    {
        base.Start();
        AppModel.GoogleAnalytics = GoogleAnalyticsV3.instance;
        SendGALogEventSignal.AddListener(OnLogEvent);
        SendUnityAnalyticsEventSignal.AddListener(SendUnityAnalyticsEvent);

        if (!_didApplicationBecomeActive)
        {
            StartCoroutine(ApplicationDidBecomeActive());
        }
    }

    private void OnDisable()
    {
        SendGALogEventSignal.RemoveListener(OnLogEvent);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        SendUnityAnalyticsEventSignal.RemoveListener(SendUnityAnalyticsEvent);
    }

    private void OnLogEvent(string category, string eventAction, int eventId)
    {
        String playerId = String.IsNullOrEmpty(InGamePlayerInfo.PlayerId) ? "N/A" : InGamePlayerInfo.PlayerId;

        string eventLabel = category + ","
            + eventAction + "," + playerId + ","
            + GetCurrentTime() + ","
            + GetDeviceAds() + ","
            + GetUserLoginType() + ","
            + GetUserName() + ","
            + GetDeviceOS() + ","
            + GetDeviceModel() + ","
            + GetAppLanguage() + ","
            + GetUserBankroll() + ","
            + GetLifeTime() + ","
            + GetReferrerInstall() + ","
            + PlayerIdModel.GetPlayerDeviceId();

        AppModel.GoogleAnalytics.LogEvent(category, eventAction, eventLabel, eventId);
        SendUnityAnalyticsEvent(false, eventAction);
    }

    private void SendUnityAnalyticsEvent(bool prod, string eventName, Dictionary<string, string> data = null)
    {
        var isGoogleAnalyticBuild = false;

        #if GoogleAnalytics
        isGoogleAnalyticBuild = true;
        #endif

        if (!prod)
        {
            return;
        }

        String playerId = String.IsNullOrEmpty(InGamePlayerInfo.PlayerId) ? "N/A" : InGamePlayerInfo.PlayerId;
        var analyticsEventData = new Dictionary<string, object>
        {
            {"prod", isGoogleAnalyticBuild},//is google analytics build
            {"player_id", playerId},
            {"current_time", GetCurrentTime()},
            { "device_ads", GetDeviceAds() },
            { "user_login_type", GetUserLoginType() },
            { "user_name", GetUserName() },
            { "device_os", GetDeviceOS() },
            { "device_model", GetDeviceModel() },
            { "app_language", GetAppLanguage() },
            { "bank_roll", GetUserBankroll() },
            { "life_time", GetLifeTime().ToString() },
            { "referrer_install", GetReferrerInstall() },
            { "device_id", PlayerIdModel.GetPlayerDeviceId() },
        };

        if (data != null)
        {
            foreach (var pair in data)
            {
                analyticsEventData.Add(pair.Key, pair.Value);
            }
        }

        Analytics.Analytics.CustomEvent(eventName, analyticsEventData);
    }

    private string GetCurrentTime()
    {
        return DateTime.Now.ToUniversalTime().ToString();
    }

    private long GetLifeTime()
    {
        DateTime installedDate = AppModel.InstalledDate;
        DateTime utcTime = DateTime.Now.ToUniversalTime();
        long diffTicks = utcTime.Ticks - installedDate.Ticks;
        TimeSpan timeSpan = new TimeSpan(diffTicks);

        return (long)timeSpan.TotalMinutes;
    }

    private string GetDeviceAds()
    {
        String AAID = String.Empty;
        AAID = RegistrationPlayerInfo.AAID;

        if (String.IsNullOrEmpty(AAID))
        {
            AAID = "N/A";
        }

        return AAID;
    }

    private string GetUserLoginType()
    {
        string loginType;
        RegistrationTypeEnum registrationType = InGamePlayerInfo.RegistrationType;

        switch (registrationType)
        {
            case RegistrationTypeEnum.Facebook:
                loginType = "FB";
                break;
            default:
                loginType = "Guest";
                break;
        }

        return loginType;
    }

    private string GetUserName()
    {
        string userName = "Guest";
        if (InGamePlayerInfo.RegistrationType == RegistrationTypeEnum.Facebook)
        {
            userName =  this.GetPlayerInfoRequest.FacebookFirstName + " " + this.GetPlayerInfoRequest.FacebookLastName;
        }
        
        return userName;
    }

    private string GetDeviceOS()
    {
        String deviceOS = SystemInfo.operatingSystem;

        if (String.IsNullOrEmpty(deviceOS))
        {
            deviceOS = "N/A";
        }

        return deviceOS;
    }

    private string GetDeviceModel()
    {
        String deviceModel = SystemInfo.deviceModel.Replace(",", ".");

        if (String.IsNullOrEmpty(deviceModel))
        {
            deviceModel = "N/A";
        }

        return deviceModel;
    }

    private string GetAppLanguage()
    {
        return Localization.language;
    }

    private string GetUserBankroll()
    {
        return InGamePlayerInfo.BankRoll.ToString();
    }

    private string GetReferrerInstall()
    {
        string installReferrer = NativePlatform.Instance.GetInstallReferrer();
        String referrerStr = String.Empty;

        if (!String.IsNullOrEmpty(installReferrer))
        {
            referrerStr = installReferrer;
        }
        else
        {
            referrerStr = "N/A";
        }

        return referrerStr;
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            StartCoroutine(ApplicationDidBecomeActive());
        }
        else
        {
            StopAllCoroutines();
        }
    }

    private IEnumerator ApplicationDidBecomeActive()
    {
        _didApplicationBecomeActive = true;

        yield return null;

        CheckAppVisits();
        ExecuteDailyPings();

        _didApplicationBecomeActive = false;
    }

    private void CheckAppVisits()
    {
        int visits = AppModel.GetAndUpdateCountVisitsApp();

        if (visits == 1)
        {
            SendGALogEventSignal.Dispatch("User Acquisition Funnel", "Install", AnalyticConstants.EVENT_ID);
        }
        else if (visits == 2)
        {
            SendGALogEventSignal.Dispatch("User Acquisition Funnel", "2nd_Visit", AnalyticConstants.EVENT_ID);
        }
        else if (visits == 3)
        {
            SendGALogEventSignal.Dispatch("User Acquisition Funnel", "3rd_Visit", AnalyticConstants.EVENT_ID);
        }
    }

    private void ExecuteDailyPings()
    {
        var currentTime = DateTime.Now.ToUniversalTime();
        var timeSpan = new TimeSpan(currentTime.Ticks);

        int days = (int)timeSpan.TotalDays;

        int savedDays = PlayerPrefsJSON.GetInt("kDaysDailyPings", -1);

        if (savedDays == -1)
        {
            PlayerPrefsJSON.SetInt("kDaysDailyPings", days, false);
            PlayerPrefsJSON.Save();

            SendGALogEventSignal.Dispatch("Daily Performance", "App activated", AnalyticConstants.EVENT_ID);
        }
        else
        {
            if (days > savedDays)
            {
                PlayerPrefsJSON.SetInt("kDaysDailyPings", days, false);
                PlayerPrefsJSON.Save();

                SendGALogEventSignal.Dispatch("Daily Performance", "App activated", AnalyticConstants.EVENT_ID); 
            }
        }
    }
}
