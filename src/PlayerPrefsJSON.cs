/*
 * Stores preferences as a string dictionary serialised to JSON under one PlayerPrefs key. Every
 * get, set and delete parses the whole stored dictionary again, and every set or delete serialises
 * all of it back.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's preferences, kept together as one JSON object in PlayerPrefs. A set is readable at
/// once; saveNow, or a later Save, writes the preferences out.
/// </summary>
public static class PlayerPrefsJSON
{
    private const string PREFS_KEY = "PlayerPrefsJSON";

    private static Dictionary<string, string> Load()
    {
        // With nothing stored yet, "{}" parses to an empty dictionary, so the first Get returns
        // its default.
        return JsonMapper.ToObject<Dictionary<string, string>>(PlayerPrefs.GetString(PREFS_KEY, "{}"));
    }

    private static void Set(string key, string value, bool saveNow)
    {
        var values = Load();
        values[key] = value;
        PlayerPrefs.SetString(PREFS_KEY, JsonMapper.ToJson(values));
        if (saveNow)
        {
            Save();
        }
    }

    public static int GetInt(string key)
    {
        return GetInt(key, 0);
    }

    public static int GetInt(string key, int defaultValue)
    {
        string value;
        // Values are kept as strings; int.Parse throws if the key holds text that isn't an
        // integer, such as one written with SetString.
        return Load().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
    }

    public static void SetInt(string key, int value, bool saveNow)
    {
        Set(key, value.ToString(), saveNow);
    }

    public static string GetString(string key, string defaultValue)
    {
        string value;
        return Load().TryGetValue(key, out value) ? value : defaultValue;
    }

    public static void SetString(string key, string value, bool saveNow)
    {
        Set(key, value, saveNow);
    }

    public static bool HasKey(string key)
    {
        return Load().ContainsKey(key);
    }

    public static void DeleteKey(string key)
    {
        var values = Load();
        values.Remove(key);
        // Unlike Set, deleting a key never calls Save; the change waits for a later Save.
        PlayerPrefs.SetString(PREFS_KEY, JsonMapper.ToJson(values));
    }

    public static void DeleteAll()
    {
        // Removes only this class's single PlayerPrefs entry, leaving other PlayerPrefs keys
        // alone.
        PlayerPrefs.DeleteKey(PREFS_KEY);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
