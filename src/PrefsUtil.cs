/*
 * Static pass-throughs to Unity's PlayerPrefs with no caching of their own; a missing key reads as
 * PlayerPrefs' default, 0, 0f or an empty string.
 */
using UnityEngine;

/// <summary>
/// PlayerPrefs access for C# and Lua; bools are kept as 1 and 0.
/// </summary>
public class PrefsUtil
{
    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static float GetFloat(string key)
    {
        return PlayerPrefs.GetFloat(key);
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static bool IsHasKey(string key)
    {
        return HasKey(key);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static void SetBoolValue(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static bool GetBoolValue(string key)
    {
        // Only a stored 1 reads as true: a missing key reads as the default 0, and any other
        // number, such as 2, reads as false.
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void Save()
    {
        // Forces pending PlayerPrefs writes to storage now instead of at application exit.
        PlayerPrefs.Save();
    }

    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }

    public static void RemoveData(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }
}
