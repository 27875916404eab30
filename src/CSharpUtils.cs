using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using EasyAlphabetArabic;
using SLua;

/// <summary>
/// Helpers the C# side and the Lua scripts share.
/// </summary>
public class CSharpUtils : CSingletonMonoBehaviour<CSharpUtils>
{
    private const string GameLanguageKey = "GameLanguage";
    private const string QualityKey = "QualitySetting";
    private static int s_uid;
    private static SceneType s_sceneType = SceneType.None;

    /// <summary>
    /// The kind of battle scene the Lua side is showing, as a number.
    /// </summary>
    public static int curBattleSceneType { get; set; }

    public static bool NetAvailable
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }

    public static bool IsWifi
    {
        get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
    }

    public static string AppStreamingAssetsPath
    {
        get { return Application.streamingAssetsPath; }
    }

    public static string AppStreamingAssetsPathWWW
    {
        get { return "file://" + Application.streamingAssetsPath; }
    }

    public static string CacheDataPath
    {
        get { return Application.persistentDataPath; }
    }

    public static string DataPathWWW
    {
        get { return "file://" + Application.persistentDataPath; }
    }

    /// <summary>
    /// Reads "key sep value sep value" lines into a dictionary (the first part of a line is its key), then hands
    /// it to action; '|' when no separator is given.
    /// </summary>
    public void SplitFiles(string text, Action<Dictionary<string, string[]>> action, params char[] sep)
    {
        if (sep == null || sep.Length == 0)
        {
            sep = new char[] { '|' };
        }
        Dictionary<string, string[]> files = new Dictionary<string, string[]>();
        foreach (string line in text.Replace("\r", "").Split('\n'))
        {
            string[] parts = line.Split(sep);
            if (line.Length == 0 || parts.Length == 0)
            {
                continue;
            }
            string[] values = new string[parts.Length - 1];
            Array.Copy(parts, 1, values, 0, values.Length);
            files[parts[0]] = values;
        }
        action(files);
    }

    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static long GetCurTimeStamp()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public static long GetTimeStamp(ref DateTime time)
    {
        return new DateTimeOffset(time.ToUniversalTime()).ToUnixTimeSeconds();
    }

    /// <summary>
    /// A number or numeric text as an int (a fraction is cut off); 0 for anything else.
    /// </summary>
    public static int Int(object value)
    {
        return (int)Long(value);
    }

    public static long Long(object value)
    {
        double d;
        if (value is string)
        {
            return double.TryParse((string)value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? (long)d : 0;
        }
        if (value == null || value is bool)
        {
            return 0;
        }
        return (long)Convert.ToDouble(value);
    }

    public static float Float(object value)
    {
        float f;
        if (value is string)
        {
            return float.TryParse((string)value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : 0f;
        }
        if (value == null || value is bool)
        {
            return 0f;
        }
        return Convert.ToSingle(value);
    }

    /// <summary>
    /// true, a non-zero number, or the text "true" or a non-zero number.
    /// </summary>
    public static bool Bool(object value)
    {
        if (value is bool)
        {
            return (bool)value;
        }
        if (value is string)
        {
            return ((string)value).Trim().ToLower() == "true" || Float(value) != 0f;
        }
        return value != null && Float(value) != 0f;
    }

    public static string String(object value)
    {
        if (value is double && (double)value == Math.Floor((double)value))
        {
            return ((long)(double)value).ToString();
        }
        return value == null ? string.Empty : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
    }

    public static float Random(float min, float max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    public static int Random(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    /// <summary>
    /// An id unique for this run, made from org.
    /// </summary>
    public static string Uid(string org)
    {
        return org + "_" + (++s_uid);
    }

    public static string GetFileText(string filePath)
    {
        return File.Exists(filePath) ? File.ReadAllText(filePath) : string.Empty;
    }

    /// <summary>
    /// The lower-case hex MD5 of a text's UTF-8 bytes.
    /// </summary>
    public static string md5(string source)
    {
        using (MD5 md5 = MD5.Create())
        {
            return Hex(md5.ComputeHash(Encoding.UTF8.GetBytes(source)));
        }
    }

    public static void SetScale(GameObject go, float scale)
    {
        go.transform.localScale = new Vector3(scale, scale, scale);
    }

    public static void SetScale(GameObject go, float x, float y, float z)
    {
        go.transform.localScale = new Vector3(x, y, z);
    }

    public static void SetRotation(GameObject go, float x, float y, float z)
    {
        go.transform.localEulerAngles = new Vector3(x, y, z);
    }

    public static bool EqualApproximately(Vector3 a, Vector3 b, float epsilon)
    {
        return GlobalValue.EqualApproximately(a, b, epsilon);
    }

    public static void ClearMemory()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    public static Vector3 Vector3Factory(float x, float y, float z)
    {
        return new Vector3(x, y, z);
    }

    public static Vector2 Vector2Factory(float x, float y)
    {
        return new Vector2(x, y);
    }

    /// <summary>
    /// Fills the {0}, {1}... of text with the parts and shows it, with or without rich-text tags.
    /// </summary>
    public static void SetRichText(Text textComponent, string text, string[] parts, bool richText)
    {
        textComponent.supportRichText = richText;
        textComponent.text = string.Format(text, parts);
    }

    public static void ClearChild(Transform root)
    {
        foreach (Transform child in root)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// A device with 3 GB of memory or more.
    /// </summary>
    public static bool IsHighPerformanceMachine()
    {
        return SystemInfo.systemMemorySize >= 3072;
    }

    public static GameQualitySetting GetQualitySetting()
    {
        return (GameQualitySetting)UserDefault.getInstance().getIntegerForKey(QualityKey, (int)(IsHighPerformanceMachine() ? GameQualitySetting.High : GameQualitySetting.Low));
    }

    /// <summary>
    /// The quality that fits the device, unless the player chose one.
    /// </summary>
    public static void SetDefaultSetting()
    {
        SetQualitySettings(GetQualitySetting());
    }

    public static void SetQualitySettings(int quality)
    {
        SetQualitySettings((GameQualitySetting)quality);
    }

    public static void SetQualitySettings(GameQualitySetting quality)
    {
        UserDefault.getInstance().setIntegerForKey(QualityKey, (int)quality);
        QualitySettings.SetQualityLevel((int)quality);
    }

    /// <summary>
    /// Keeps the screen on (true) or lets the system turn it off.
    /// </summary>
    public static void SetSaveDevicePower(bool notClose)
    {
        Screen.sleepTimeout = notClose ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
    }

    public static void CreatePathDirectory(string path)
    {
        string dir = Path.HasExtension(path) ? Path.GetDirectoryName(path) : path;
        if (!string.IsNullOrEmpty(dir))
        {
            Directory.CreateDirectory(dir);
        }
    }

    public static bool IsUnityEditor()
    {
        return Application.isEditor;
    }

    public static string GetSysLanguage()
    {
        return Application.systemLanguage.ToString();
    }

    public static bool HasWriteAccessToFolder(string folderPath)
    {
        try
        {
            string probe = Path.Combine(folderPath, ".write-test");
            File.WriteAllText(probe, string.Empty);
            File.Delete(probe);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogFormat(string format, params object[] args)
    {
        Debug.LogFormat(format, args);
    }

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarningFormat(string format, params object[] args)
    {
        Debug.LogWarningFormat(format, args);
    }

    public static void LogErrorFormat(string format, params object[] args)
    {
        Debug.LogErrorFormat(format, args);
    }

    public static ByteArray CreateByteArray()
    {
        return new ByteArray();
    }

    /// <summary>
    /// The address of an address's host ("http://host:port/..." or a plain host), or the host itself when it
    /// cannot be resolved.
    /// </summary>
    public static string GetUrlIP(string addr)
    {
        string host = addr.Contains("://") ? new Uri(addr).Host : addr.Split(':')[0];
        try
        {
            IPAddress[] addresses = Dns.GetHostAddresses(host);
            return addresses.Length > 0 ? addresses[0].ToString() : host;
        }
        catch (System.Net.Sockets.SocketException)
        {
            return host;
        }
    }

    public static string GetStartGroupName()
    {
        return DownloadManager.GetStartGroupName();
    }

    public static string GetAddGroupName()
    {
        return DownloadManager.GetAddGroupName();
    }

    public static string GetDefaultGroupName()
    {
        return DownloadManager.GetDefaultGroupName();
    }

    /// <summary>
    /// An iPhone whose screen is more than twice as long as it is wide (the notched models).
    /// </summary>
    public static bool IsiPhoneX()
    {
        float ratio = (float)Math.Max(Screen.width, Screen.height) / Math.Min(Screen.width, Screen.height);
        return Application.platform == RuntimePlatform.IPhonePlayer && ratio > 2f;
    }

    public static void SetSceneTypeIndex(int index)
    {
        s_sceneType = (SceneType)index;
    }

    public static SceneType GetSceneTypeIndex()
    {
        return s_sceneType;
    }

    /// <summary>
    /// The game language the player chose, stored as a SystemLanguage value; Unknown (42) means "follow the
    /// system".
    /// </summary>
    public static SystemLanguage GetDeviceSysLanguage()
    {
        return (SystemLanguage)UserDefault.getInstance().getIntegerForKey(GameLanguageKey, (int)SystemLanguage.Unknown);
    }

    public static void SetDeviceSysLanguage(int language)
    {
        UserDefault.getInstance().setIntegerForKey(GameLanguageKey, language);
    }

    /// <summary>
    /// Shapes Arabic text for display; with a fitHeight above 0 the text's height is fitted to its lines,
    /// fitHeight times the font size each.
    /// </summary>
    public static void SetArabicUIText(UnityEngine.UI.Text text, string content, float fitHeight)
    {
        text.text = EasyArabicCore.CorrectString(content, 0);
        if (fitHeight > 0)
        {
            int lines = text.text.Split('\n').Length;
            text.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, lines * text.fontSize * fitHeight);
        }
    }

    /// <summary>
    /// A byte count for display: "512B", "1.50KB", "2.25MB".
    /// </summary>
    public static string NetByteSize(int size)
    {
        if (size < 1024)
        {
            return size + "B";
        }
        if (size < 1024 * 1024)
        {
            return (size / 1024f).ToString("F2") + "KB";
        }
        return (size / (1024f * 1024f)).ToString("F2") + "MB";
    }

    public static void openURL(string url)
    {
        Application.OpenURL(url);
    }

    /// <summary>
    /// The platform's bundle folder name, which is also the name of its manifest bundle.
    /// </summary>
    public static string GetPlatformStr()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return "android";
            case RuntimePlatform.IPhonePlayer:
                return "ios";
            default:
                return "standalone";
        }
    }

    /// <summary>
    /// "a/b/c.prefab" gives "c".
    /// </summary>
    public static string RemoveRelativePathAndExtension(string path)
    {
        return RemoveExtension(RemoveRelativePath(path));
    }

    /// <summary>
    /// "a/b/c.prefab" gives "c.prefab".
    /// </summary>
    public static string RemoveRelativePath(string path)
    {
        int slash = Math.Max(path.LastIndexOf('/'), path.LastIndexOf('\\'));
        return slash < 0 ? path : path.Substring(slash + 1);
    }

    /// <summary>
    /// "a/b/c.prefab" gives "a/b/c".
    /// </summary>
    public static string RemoveExtension(string path)
    {
        int dot = path.LastIndexOf('.');
        int slash = Math.Max(path.LastIndexOf('/'), path.LastIndexOf('\\'));
        return dot > slash ? path.Substring(0, dot) : path;
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    /// <summary>
    /// Splits on the separators (a comma when none is given), drops empty parts and converts each part to T.
    /// </summary>
    public static List<T> Split<T>(string text, params char[] separators)
    {
        if (separators == null || separators.Length == 0)
        {
            separators = new char[] { ',' };
        }
        List<T> list = new List<T>();
        foreach (string part in text.Split(separators, StringSplitOptions.RemoveEmptyEntries))
        {
            list.Add((T)Convert.ChangeType(part, typeof(T)));
        }
        return list;
    }

    /// <summary>
    /// The lower-case hex MD5 of a file's bytes, or an empty string when it cannot be read.
    /// </summary>
    public static string md5file(string path)
    {
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        using (MD5 md5 = MD5.Create())
        {
            return Hex(md5.ComputeHash(File.ReadAllBytes(path)));
        }
    }

    private static string Hex(byte[] hash)
    {
        StringBuilder sb = new StringBuilder();
        foreach (byte b in hash)
        {
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }
}
