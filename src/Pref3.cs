/*
 * Reads and writes typed settings through PlayerPrefs, and adds a long type that PlayerPrefs lacks
 * by storing it as text.
 */
using UnityEngine;

/// <summary>
/// Typed values kept in PlayerPrefs under the same keys: a bool as 0 or 1, a long as text.
/// </summary>
public static class Pref3
{
    public static bool GetBool(string key, bool defaultValue)
    {
        // Any stored non-zero int reads as true, so a stored 2 gives true; a missing key gives
        // defaultValue.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static long GetLong(string key, long defaultValue)
    {
        long value;
        // A missing key, or text that is not a whole number within the range of long, fails to
        // parse and gives defaultValue.
        if (long.TryParse(PlayerPrefs.GetString(key, ""), out value))
        {
            return value;
        }
        return defaultValue;
    }

    public static void SetLong(string key, long value)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static void Flush()
    {
        PlayerPrefs.Save();
    }
}
