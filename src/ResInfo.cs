using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// One file of the resource list: where it stands (shipped with the client, downloaded, or still on the
/// resource server) and how to read it.
/// </summary>
public class ResInfo
{
    public string Name;
    public int Size;
    public string Md5;
    public string Group;
    public ResState State = ResState.ResState_Error;

    /// <summary>
    /// The file on this device, or null while it is only on the resource server.
    /// </summary>
    public string LocalPath
    {
        get
        {
            switch (State)
            {
                case ResState.ResState_UseLocal:
                    return Application.streamingAssetsPath + "/" + Name;
                case ResState.ResState_UseDownloaded:
                    return Application.persistentDataPath + "/" + Name;
                default:
                    return null;
            }
        }
    }

    public AssetBundle LoadAssetBundle()
    {
        string path = LocalPath;
        if (path == null)
        {
            Debug.LogError("Bundle not on this device yet: " + Name);
            return null;
        }
        return AssetBundle.LoadFromFile(path);
    }

    /// <summary>
    /// Reads the file as text over the next frames, then calls loaded with the text and the file's name.
    /// </summary>
    public void BeginLoadString(Action<string, string> loaded)
    {
        CSingletonMonoBehaviour<DownloadManager>.Instance.StartCoroutine(LoadString(loaded));
    }

    private IEnumerator LoadString(Action<string, string> loaded)
    {
        string path = LocalPath;
        if (path == null)
        {
            Debug.LogError("File not on this device yet: " + Name);
            yield break;
        }
        WWW www = new WWW("file://" + path);
        yield return www;
        if (www.error != null)
        {
            Debug.LogError("Read failed: " + path + " " + www.error);
            yield break;
        }
        loaded(www.text, Name);
    }

    /// <summary>
    /// A line of the resource list: name|size|md5|group (a missing group is the default group).
    /// </summary>
    public static ResInfo Parse(string line)
    {
        string[] parts = line.Split('|');
        if (parts.Length < 3)
        {
            return null;
        }
        ResInfo info = new ResInfo();
        info.Name = parts[0].Trim();
        info.Size = int.Parse(parts[1]);
        info.Md5 = parts[2].Trim();
        info.Group = parts.Length > 3 && parts[3].Trim().Length > 0 ? parts[3].Trim() : DownloadManager.GetDefaultGroupName();
        return info;
    }

    public override string ToString()
    {
        return Name + "|" + Size + "|" + Md5 + "|" + Group;
    }
}
