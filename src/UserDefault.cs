/*
 * Wraps PlayerPrefs behind one lazily made instance with a get/set pair per type; a key never
 * stored reads as the given default, and the one-argument getters default to false or an empty
 * string.
 */
using UnityEngine;

/// <summary>
/// Typed settings stored through PlayerPrefs (a bool is kept as 0 or 1).
/// </summary>
public class UserDefault
{
    private static UserDefault s_instance;

    public static UserDefault getInstance()
    {
        if (s_instance == null)
        {
            s_instance = new UserDefault();
        }
        return s_instance;
    }

    public bool getBoolForKey(string key)
    {
        return getBoolForKey(key, false);
    }

    public bool getBoolForKey(string key, bool defaultValue)
    {
        // Any stored nonzero int reads as true (2 or -1 too), and a missing key turns defaultValue
        // into 1 or 0 and back.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }

    public void setBoolForKey(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public float getFloatForKey(string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    public void setFloatForKey(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public int getIntegerForKey(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public void setIntegerForKey(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public string getStringForKey(string key)
    {
        return getStringForKey(key, string.Empty);
    }

    public string getStringForKey(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public void setStringForKey(string key, string value)
    {
        // The class never calls PlayerPrefs.Save, so writing to disk is left to PlayerPrefs
        // itself.
        PlayerPrefs.SetString(key, value);
    }
}
