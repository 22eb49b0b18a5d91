/*
 * Keeps app-wide settings and counters in PlayerPrefsJSON under fixed keys. It also maps team
 * countries to flag sprite ids and formats odds as decimal or American text. Most flags and
 * counters read or write storage on every access. The odds format is the exception: it is read
 * once into a static field and changed afterwards only through IsOddTypeAmerican. The odds-type
 * and splash-screen setters dispatch injected signals, so those signals must be injected before
 * either setter runs.
 */
using UnityEngine;
using System;
using Assets.Scripts.IOC.Signal;
using System.Collections.Generic;
using System.Globalization;

public class ApplicationModel
{
    public const string pp_gameStartsCounter = "pp_gameStartsCounter";
    /// <summary>
    /// The rate-us flag is tested by whether its key exists, not by its stored value.
    /// </summary>
    public const string pp_rateUsSubmited = "pp_rateUsSubmited";

    /// <summary>
    /// Fallback sprite id for unknown or missing countries and for every id listed in
    /// INTERNATIONAL_COUNTRIES.
    /// </summary>
    public static readonly int INTERNATIONAL_SPRITE = 70;
    public static readonly int[] INTERNATIONAL_COUNTRIES = { 69, 70, 71, 90, 153 };

    /// <summary>
    /// Keys are SportTypes display names. The ids do not follow entry order: baseball is 3 and
    /// American football is 12.
    /// </summary>
    public static readonly Dictionary<string, int> SportIds = new Dictionary<string, int>()
    {
        {SportTypes.soccer, 1},
        {SportTypes.basketball, 2},
        {SportTypes.iceHockey, 4},
        {SportTypes.tennis, 5},
        {SportTypes.baseball, 3},
        {SportTypes.americanFootball, 12}
    };

    /// <summary>
    /// Filled lazily by SetCountriesDictionary on the first GetCountryIdFromName call that finds it
    /// empty.
    /// </summary>
    Dictionary<string, int> CountryIdsDictionary = new Dictionary<string, int>();
    GoogleAnalyticsV3 _googleAnalytics;

    public string VersionId = "1.0";
    public string AdColonyAppId = "YOUR_ADCOLONY_APP_ID";
    public string AdColonyV4VCZoneId = "YOUR_ADCOLONY_ZONE_ID";

    public static int GameStartsCounter
    {
        get
        {
            return PlayerPrefsJSON.GetInt(pp_gameStartsCounter, 0);
        }

        set
        {
            PlayerPrefsJSON.SetInt(pp_gameStartsCounter, value, true);
        }
    }

    public static bool IsRateUsSubmitted
    {
        get
        {
            return PlayerPrefsJSON.HasKey(pp_rateUsSubmited);
        }
        set
        {
            // False deletes the key instead of storing 0, because the getter only checks whether
            // the key exists.
            if (value == true)
            {
                PlayerPrefsJSON.SetInt(pp_rateUsSubmited, 1, true);
            }
            else
            {
				PlayerPrefsJSON.DeleteKey(pp_rateUsSubmited);
            }
        }
    }

    [Inject]
    public SplashScreenLoadFinishedSignal SplashScreenLoadFinishedSignal { get; set; }

    [Inject]
    public OddTypeChangingSignal OddTypeChangingSignal { get; set; }

    [Inject]
    public FTUEModel FTUEModel { get; set; }

    public GoogleAnalyticsV3 GoogleAnalytics
    {
        get
        {
            // Finds the scene's GoogleAnalyticsV3 once and caches it. If none exists, the field
            // stays null and the scene is searched again on the next get.
            if (_googleAnalytics == null)
            {
                _googleAnalytics = GameObject.FindObjectOfType<GoogleAnalyticsV3>();
            }
            return _googleAnalytics;
        }
        set
        {
            _googleAnalytics = value;
        }
    }

    public bool ApplicationClosed { get; set; }

    public static CultureInfo CurrentCulture { get; set; }

    public bool DebugMode { get; set; }

    /// <summary>
    /// Static and read once when the type initialises, so static GetOdds and every instance share
    /// it.
    /// </summary>
    static bool _isOddTypeAmerican = Convert.ToBoolean(PlayerPrefsJSON.GetInt("kIsOddTypeAmerican", 0));
    bool _isSplashScreenLoaded;

    public PopUpCashierView PopUpCashier { get; set; }

    public static bool CanShowRateUs()
    {
        // True only when the stored start counter exists and is at least 2. A missing key returns
        // false.
        if (PlayerPrefsJSON.HasKey(pp_gameStartsCounter))
        {
            int launchCount = PlayerPrefsJSON.GetInt(pp_gameStartsCounter);
            if (launchCount >= 2)
            {
                return true;
            }
        }
        return false;
    }

    private void SetCountriesDictionary(string fileName)
    {
        // The resource holds comma-separated name,id pairs. If it is absent, the dictionary stays
        // empty and every later lookup tries to load it again.
        TextAsset textAsset = Resources.Load(fileName) as TextAsset;

        if (textAsset != null)
        {
            string[] countries = textAsset.text.Split(',');

            // Stepping by two up to Length - 1 pairs each name with the following value and drops
            // a trailing unpaired entry, e.g. "A,1,B,2" gives A=1 and B=2. Duplicate names keep
            // their first id, and a non-numeric id makes Convert.ToInt32 throw.
            for (int i = 0; i < countries.Length - 1; i += 2)
            {
                if (!CountryIdsDictionary.ContainsKey(countries[i]))
                {
                    CountryIdsDictionary.Add(countries[i], Convert.ToInt32(countries[i + 1]));
                }
            }
        }
    }

    public int GetCountryIdFromName(string countryName)
    {
        if (CountryIdsDictionary.Count == 0)
        {
            SetCountriesDictionary("CountryIds");
        }

        // Unknown names give 70. Unlike GetTeamCountryId, the found id is not passed through
        // CheckInternational.
        return CountryIdsDictionary.ContainsKey(countryName) ? CountryIdsDictionary[countryName] : INTERNATIONAL_SPRITE;
    }

    public static string GetOdds(double odds)
    {
        if (_isOddTypeAmerican)
        {
            string result;

            // Odds of 2 or more become the profit per 100 staked, e.g. 2.5 gives +150. Odds below
            // 2 become the stake needed to win 100, e.g. 1.5 gives -100 / 0.5 = -200.
            if (odds >= 2)
            {
                // N0 rounds to a whole number with group separators. A null CurrentCulture falls
                // back to the thread's current culture.
                result = "+" + ((odds - 1) * 100).ToString("N0", CurrentCulture);
            }
            else
            {
                result = (-100 / (odds - 1)).ToString("N0", CurrentCulture);
            }
            return result;
        }

        // Always two decimals, e.g. 1.5 gives "1.50", in the thread culture because no provider is
        // passed.
        return odds.ToString("0.00");
    }

    public bool IsOddTypeAmerican
    {
        get
        {
            return _isOddTypeAmerican;
        }
        set
        {
            // Updates the shared static and persists it as 0 or 1 before the signal fires, so
            // listeners already see the new format through GetOdds.
            _isOddTypeAmerican = value;
            PlayerPrefsJSON.SetInt("kIsOddTypeAmerican", Convert.ToInt32(_isOddTypeAmerican), true);
            OddTypeChangingSignal.Dispatch();
        }
    }

    public bool IsSoundMuted
    {
        get
        {
            return Convert.ToBoolean(PlayerPrefsJSON.GetInt("kIsSoundMute", 0));
        }
        set
        {
            PlayerPrefsJSON.SetInt("kIsSoundMute", Convert.ToInt32(value), true);
        }
    }

    public bool IsSplashScreenLoaded
    {
        get
        {
            return _isSplashScreenLoaded;
        }
        set
        {
            _isSplashScreenLoaded = value;
            // Fires on every set, including false and repeats of the same value.
            SplashScreenLoadFinishedSignal.Dispatch();
        }
    }

    public bool IsFirstLaunchApp()
    {
        // Reads the visit counter without changing it, so this is true only until
        // GetAndUpdateCountVisitsApp has run once. Call it before that method to detect a first
        // launch.
        int countVisits = PlayerPrefsJSON.GetInt("kCountVisitsApp", 0);
        if (countVisits == 0)
        {
            return true;
        }
        return false;
    }

    public static int CheckInternational(int id)
    {
        var final = id;
        // Replaces any listed id with INTERNATIONAL_SPRITE, e.g. 90 becomes 70 while 5 stays 5.
        // The value 70 is itself in the list and maps to itself.
        foreach (var Id in INTERNATIONAL_COUNTRIES)
        {
            if (final == Id)
            {
                final = ApplicationModel.INTERNATIONAL_SPRITE;
            }
        }
        return final;
    }

    public static int GetTeamCountryId(TeamModel team)
    {
        // A team without a country gets the international sprite. A null team throws.
        if (team.TeamCountry == null)
        {
            return ApplicationModel.INTERNATIONAL_SPRITE;
        }
        return ApplicationModel.CheckInternational(team.TeamCountry.CountryId);
    }

    public void SetMultiTouchEnabled(bool state)
    {
        Input.multiTouchEnabled = state;
    }

    public void PreventDeviceFromSleep()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public int GetAndUpdateCountVisitsApp()
    {
        // Increment-and-save counter that returns the new count, so the first call returns 1. Save
        // is called explicitly after the write.
        int countVisitsApp = PlayerPrefsJSON.GetInt("kCountVisitsApp", 0);
        countVisitsApp++;
        PlayerPrefsJSON.SetInt("kCountVisitsApp", countVisitsApp, false);
        PlayerPrefsJSON.Save();
        return countVisitsApp;
    }

    public int GetAndUpdateCountSingleBets()
    {
        // Same pattern for single bets, counted under its own key.
        int countSingleBets = PlayerPrefsJSON.GetInt("kCountSingleBets", 0);
        countSingleBets++;
        PlayerPrefsJSON.SetInt("kCountSingleBets", countSingleBets, false);
        PlayerPrefsJSON.Save();
        return countSingleBets;
    }

    public int GetAndUpdateCountMultipleBets()
    {
        // Same pattern for multiple bets, independent of the single-bet count.
        int countMultiBets = PlayerPrefsJSON.GetInt("kCountMultiBets", 0);
        countMultiBets++;
        PlayerPrefsJSON.SetInt("kCountMultiBets", countMultiBets, false);
        PlayerPrefsJSON.Save();
        return countMultiBets;
    }

    public DateTime InstalledDate
    {
        get
        {
            // The first read stores the current UTC time as text and returns it. Later reads parse
            // that text with the culture current at read time. The parsed value has Unspecified
            // kind, unlike the UTC value from the first read.
            string installedDate = PlayerPrefsJSON.GetString("kInstalledDate", string.Empty);
            DateTime date;
            if (string.IsNullOrEmpty(installedDate))
            {
                date = DateTime.Now.ToUniversalTime();
                PlayerPrefsJSON.SetString("kInstalledDate", date.ToString(), false);
            }
            else
            {
                date = Convert.ToDateTime(installedDate);
            }
            return date;
        }
    }

    public bool GetAndUpdateIsFirstDeposit(string price)
    {
        // One flag per price string, defaulting to 1. The first call for a price returns true and
        // stores 0, so every later call for that price returns false.
        string keyFirstDeposit = "kIsFirstDeposit" + price;
        int isFirstDeposit = PlayerPrefsJSON.GetInt(keyFirstDeposit, 1);
        if (isFirstDeposit == 1)
        {
            PlayerPrefsJSON.SetInt(keyFirstDeposit, 0, false);
            PlayerPrefsJSON.Save();
        }
        return Convert.ToBoolean(isFirstDeposit);
    }

    public bool GetAndUpdateIsFirstAdColony()
    {
        // Same one-shot flag as GetAndUpdateIsFirstDeposit, with a single fixed key: true only on
        // the very first call.
        string keyFirstAdColony = "kIsFirstAdColony";
        int isFirstAdColony = PlayerPrefsJSON.GetInt(keyFirstAdColony, 1);
        if (isFirstAdColony == 1)
        {
            PlayerPrefsJSON.SetInt(keyFirstAdColony, 0, false);
            PlayerPrefsJSON.Save();
        }
        return Convert.ToBoolean(isFirstAdColony);
    }

    public bool GetAndUpdateIsFirstTapJoy()
    {
        // Same one-shot flag for Tapjoy, independent of the AdColony flag.
        string keyFirstTapJoy = "kIsFirstTapJoy";
        int isFirstTapJoy = PlayerPrefsJSON.GetInt(keyFirstTapJoy, 1);
        if (isFirstTapJoy == 1)
        {
            PlayerPrefsJSON.SetInt(keyFirstTapJoy, 0, false);
            PlayerPrefsJSON.Save();
        }
        return Convert.ToBoolean(isFirstTapJoy);
    }
}
