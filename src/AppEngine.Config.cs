using UnityEngine;

/// <summary>
/// The debug build options the test config window chooses (server, login flow, payment, server list, tutorial),
/// kept in PlayerPrefs.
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

    /// <summary>
    /// The choices of each option, in the order of its tabs in the window.
    /// </summary>
    private static readonly ConfigValue[][] s_configChoices =
    {
        new[] { ConfigValue.DebugLocal, ConfigValue.DebugCloud, ConfigValue.Release },
        new[] { ConfigValue.UseSDK, ConfigValue.LoginF },
        new[] { ConfigValue.KEYRECHARGE, ConfigValue.RECHARGE },
        new[] { ConfigValue.DOUBLESSERVER, ConfigValue.SINGLESERVER },
        new[] { ConfigValue.GUIDE, ConfigValue.NOGUIDE },
    };

    private static ConfigValue[] s_config;

    private static ConfigValue[] Config
    {
        get
        {
            if (s_config == null)
            {
                ReadConfig();
            }
            return s_config;
        }
    }

    /// <summary>
    /// Reads the saved choices; an option never saved takes its first choice.
    /// </summary>
    public static void ReadConfig()
    {
        s_config = new ConfigValue[s_configChoices.Length];
        for (int i = 0; i < s_config.Length; i++)
        {
            s_config[i] = (ConfigValue)PlayerPrefs.GetInt("Config_" + (ConfigIndex)i, (int)s_configChoices[i][0]);
        }
    }

    /// <summary>
    /// Chooses a value for an option; SaveConfig() keeps it.
    /// </summary>
    public static void SaveConfig(ConfigIndex index, ConfigValue value)
    {
        Config[(int)index] = value;
    }

    public static void SaveConfig()
    {
        for (int i = 0; i < Config.Length; i++)
        {
            PlayerPrefs.SetInt("Config_" + (ConfigIndex)i, (int)Config[i]);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The tab of the option's current choice.
    /// </summary>
    public static int GetIndex(ConfigIndex index)
    {
        return System.Array.IndexOf(s_configChoices[(int)index], Config[(int)index]);
    }

    /// <summary>
    /// A debug build talks to a debug server (local or cloud).
    /// </summary>
    public static bool IsDebugMode()
    {
        return Config[(int)ConfigIndex.ServerType] != ConfigValue.Release;
    }
}
