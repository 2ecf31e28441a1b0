/*
 * Thin wrappers over PlayerPrefs; when the key is absent, each loader returns its own sentinel
 * instead of the PlayerPrefs default.
 */
using System;
using UnityEngine;

class GameSetting
{
    public static void SaveIntData(string key,int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SaveFloatData(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static void SaveStringData(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static int LoadIntData(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }

        // A missing key returns Int32.MinValue, so it never equals the -1 that GameSound reads as
        // muted.
        return Int32.MinValue;
    }

    public static float LoadFloatData(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }

        // NaN is unequal even to itself, so callers must test for it with float.IsNaN.
        return Single.NaN;
    }

    public static string LoadStringData(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }

        return string.Empty;
    }
}
