/*
 * Decides the game's display language and turns it into a suffix for language-specific image
 * names. The chosen language is stored through CSharpUtils.SetDeviceSysLanguage and read back on
 * every GetGameLanguage call; when the stored value is 42, the device's system language is used
 * instead. SetGameLanguage also posts OnLanguageChanged so listeners can refresh.
 */
using UnityEngine;

public class LanguageMgr : Singleton<LanguageMgr>
{
    /// <summary>
    ///自动改变, 如果为真，会根据SystemLanguage的变化改变游戏的语言
    /// </summary>
    private const bool m_autoChange = false;
    /// <summary>
    /// 默认语言
    /// </summary>
    private const Language m_default = Language.Chinese;
    /// <summary>
    /// 游戏的语言设置!!!  不允许使用SystemLanguage
    /// </summary>
    private Language m_gameSetting = Language.Unknown;

    /// <summary>
    /// Traditional and simplified Chinese share "_cn", and Russian reuses "_en", so those languages
    /// need no images of their own. These fields are static and writable, so changing one affects
    /// every later GetImageName call.
    /// </summary>
    public static string SUFFIX_EN = "_en";
    public static string SUFFIX_ARAB = "_arab";
    public static string SUFFIX_TR_CN = "_cn";
    public static string SUFFIX_CN = "_cn";
    public static string SUFFIX_RUSSIA = "_en";
    public static string SUFFIX_DEFAULT = string.Empty;

    public SystemLanguage GetSystemLanguage()
    {
        return Application.systemLanguage;
    }

    public Language GetGameLanguage()
    {
        // Any stored value other than 42 is cast to Language as is, without the
        // GameSupportLanguage check; only 42 falls back to mapping the system language.
        int appLanguage = 42;
        int language = (int)(CSharpUtils.GetDeviceSysLanguage());
        if (language != appLanguage)
        {
            m_gameSetting = (Language)language;
        }
        else
        {
            int system = (int)GetSystemLanguage();
            m_gameSetting = GameSupportLanguage(system);
        }

        // m_gameSetting is overwritten on each call, so it reflects only the stored value as of
        // the last read.
        return m_gameSetting;
    }

    /// <summary>
    /// Always returns false, because m_autoChange is a constant.
    /// </summary>
    public bool IsAutoChange()
    {
        return m_autoChange;
    }

    /// <summary>
    /// 获取游戏支持的语言
    /// </summary>
    /// <param name="val"></param>
    private Language GameSupportLanguage(int val)
    {
        // The SystemLanguage or stored number is taken as a Language number; Language.Unknown, or
        // a number the enum does not define, returns m_default (Chinese).
        if (System.Enum.IsDefined(typeof(Language), val))
        {
            Language lang = (Language)val;
            if (lang != Language.Unknown)
                return lang;
        }
        return m_default;
    }

    /// <summary>
    /// 设置语言
    /// </summary>
    /// <param name="language">语言</param>
    public void SetGameLanguage(int language)
    {
        //游戏语言在CS自己处理
        m_gameSetting = GameSupportLanguage(language);
        // Stores the mapped value rather than the raw argument, so the next GetGameLanguage reads
        // back a supported language unless that value is 42.
        CSharpUtils.SetDeviceSysLanguage((int)m_gameSetting);
        EventManager.GetInstance().PostEvent(GameEventKeys.OnLanguageChanged);
    }
    
    private string GetNameSuffix()
    {
        // Each lookup re-reads the stored language, so a change made through SetGameLanguage takes
        // effect immediately.
        var currentLanguage = GetGameLanguage();
        switch (currentLanguage)
        {
            case Language.ChineseTraditional:
                return SUFFIX_TR_CN;
            case Language.ChineseSimplified:
            case Language.Chinese:
                return SUFFIX_CN;
            case Language.English:
                return SUFFIX_EN;
            case Language.Arabic:
                return SUFFIX_ARAB;
            case Language.Russian:
                return SUFFIX_RUSSIA;
            default:
                return SUFFIX_DEFAULT;
        }
    }

    public string GetImageName(string imageName)
    {
        // For example, "icon" with English selected becomes "icon_en".
        return imageName + GetNameSuffix();
    }
}
