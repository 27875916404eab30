using UnityEngine;

/// <summary>
/// The test build's settings (server, login flow, charging, server list, guide), chosen in the test config window
/// and kept across runs: SaveConfig(index, value) picks a value, SaveConfig() keeps the picks, ReadConfig() goes
/// back to what was kept.
/// </summary>
public partial class AppEngine
{
    public enum ConfigIndex
    {
        ServerType,
        LoginFlow,
        Charge,
        ServerList,
        Guide,
    }

    /// <summary>
    /// The choices, grouped by setting in ConfigIndex order; a setting's first choice is its default.
    /// </summary>
    public enum ConfigValue
    {
        DebugLocal,
        DebugCloud,
        Release,
        UseSDK,
        LoginF,
        KEYRECHARGE,
        RECHARGE,
        DOUBLESSERVER,
        SINGLESERVER,
        GUIDE,
        NOGUIDE,
    }

    private static readonly ConfigValue[][] s_choices =
    {
        new ConfigValue[] { ConfigValue.DebugLocal, ConfigValue.DebugCloud, ConfigValue.Release },
        new ConfigValue[] { ConfigValue.UseSDK, ConfigValue.LoginF },
        new ConfigValue[] { ConfigValue.KEYRECHARGE, ConfigValue.RECHARGE },
        new ConfigValue[] { ConfigValue.DOUBLESSERVER, ConfigValue.SINGLESERVER },
        new ConfigValue[] { ConfigValue.GUIDE, ConfigValue.NOGUIDE },
    };

    private static ConfigValue[] s_config;

    public static AppEngine LuaInstance()
    {
        return Instance;
    }

    public static bool IsDebugMode()
    {
        return GlobalValue.IsDebug;
    }

    public static void SaveConfig(ConfigIndex index, ConfigValue value)
    {
        if (s_config == null)
        {
            ReadConfig();
        }
        s_config[(int)index] = value;
    }

    public static void SaveConfig()
    {
        if (s_config == null)
        {
            ReadConfig();
        }
        for (int i = 0; i < s_config.Length; i++)
        {
            UserDefault.getInstance().setIntegerForKey("Config" + (ConfigIndex)i, (int)s_config[i]);
        }
    }

    public static void ReadConfig()
    {
        s_config = new ConfigValue[s_choices.Length];
        for (int i = 0; i < s_choices.Length; i++)
        {
            s_config[i] = (ConfigValue)UserDefault.getInstance().getIntegerForKey("Config" + (ConfigIndex)i, (int)s_choices[i][0]);
        }
    }

    /// <summary>
    /// The position of the setting's chosen value among its choices.
    /// </summary>
    public static int GetIndex(ConfigIndex index)
    {
        if (s_config == null)
        {
            ReadConfig();
        }
        return System.Array.IndexOf(s_choices[(int)index], s_config[(int)index]);
    }
}
