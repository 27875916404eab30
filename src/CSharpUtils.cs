using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using EasyAlphabetArabic;

/// <summary>
/// Helpers the C# side and the Lua scripts share.
/// </summary>
public static class CSharpUtils
{
    private const string GameLanguageKey = "GameLanguage";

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

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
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
