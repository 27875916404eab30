using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps the game's resource files up to date with the resource server (AppEngine.ResoureUrl).
/// The server holds resinfo.txt, the list of its files: "version=N" and "client=X.Y.Z" (the oldest client
/// that can use them), then one line a file, name|size|md5|group. Files of the groups in DownGroups (the
/// default and start groups at first) are downloaded at launch; files of the add group when first needed
/// (CheckAddRes) or all at once (DownloadAddRes). Downloaded files and their list go to
/// Application.persistentDataPath; files shipped with the client are listed in the streaming assets.
/// </summary>
public class DownloadManager : CSingletonMonoBehaviour<DownloadManager>
{
    private const string ResListName = "resinfo.txt";
    private const string ResGroupName = "resgroup.txt";

    private readonly Dictionary<string, ResInfo> m_resInfos = new Dictionary<string, ResInfo>(StringComparer.OrdinalIgnoreCase);
    private readonly List<ResInfo> m_downList = new List<ResInfo>();
    private List<string> m_downGroups = new List<string> { GetDefaultGroupName(), GetStartGroupName() };
    private int m_localVersion;
    private int m_remoteVersion;
    private string m_remoteClient = string.Empty;
    private bool m_canDownloadAdd;
    private int m_totalBytes;
    private int m_loadedBytes;
    private int m_speed;
    private Action m_startDone;

    public DownloadDelegate downloadDelegate { get; set; }

    /// <summary>
    /// The files the launch still has to download.
    /// </summary>
    public List<ResInfo> DownList
    {
        get { return m_downList; }
    }

    /// <summary>
    /// The groups downloaded at launch; SaveResGroupInfo keeps the choice for the next launches.
    /// </summary>
    public List<string> DownGroups
    {
        get { return m_downGroups; }
        set { m_downGroups = value; }
    }

    public static string GetStartGroupName()
    {
        return "start";
    }

    public static string GetAddGroupName()
    {
        return "add";
    }

    public static string GetDefaultGroupName()
    {
        return "default";
    }

    public ResInfo GetResInfo(string name)
    {
        ResInfo info;
        return m_resInfos.TryGetValue(name, out info) ? info : null;
    }

    public int GetResVerNumber(bool remote = false)
    {
        return remote ? m_remoteVersion : m_localVersion;
    }

    public void SetCanDownloadAdd(bool can)
    {
        m_canDownloadAdd = can;
    }

    public int GetDownloadPercent()
    {
        return m_totalBytes > 0 ? (int)(m_loadedBytes * 100L / m_totalBytes) : 100;
    }

    public int GetDownloadSpeed()
    {
        return m_speed;
    }

    /// <summary>
    /// Compares the local files with the server's list. A client older than the list needs calls
    /// onForceUpdate; nothing new finishes at once; otherwise the delegate is told the download size and
    /// Download starts it (at once when there is no delegate).
    /// </summary>
    public void DownloadStartRes(Action onDone, Action onForceUpdate)
    {
        m_startDone = onDone;
        StartCoroutine(CheckStartRes(onForceUpdate));
    }

    private IEnumerator CheckStartRes(Action onForceUpdate)
    {
        LoadLocalInfo();
        WWWEX www = new WWWEX(ResUrl(ResListName));
        yield return StartCoroutine(Wait(www));
        if (!www.isDownCompleted)
        {
            ReportError(www);
            yield break;
        }
        string remoteList = www.WWWHander.text;
        List<ResInfo> remoteFiles = ParseList(remoteList, out m_remoteVersion, out m_remoteClient);
        string clientVersion = SDKInterface.Instance.GetClientVersion();
        Debug.Log(string.Format("Resource versions: local {0}, server {1} (server needs client {2}, this is {3})", m_localVersion, m_remoteVersion, m_remoteClient, clientVersion));
        if (CompareVersion(m_remoteClient, clientVersion) > 0)
        {
            if (onForceUpdate != null)
            {
                onForceUpdate();
            }
            yield break;
        }

        m_downList.Clear();
        foreach (ResInfo remote in remoteFiles)
        {
            ResInfo local = GetResInfo(remote.Name);
            if (local != null && local.Md5 == remote.Md5)
            {
                continue;
            }
            remote.State = ResState.ResState_UseRemote;
            m_resInfos[remote.Name] = remote;
            if (m_downGroups.Contains(remote.Group))
            {
                m_downList.Add(remote);
            }
        }

        if (m_downList.Count == 0)
        {
            Debug.Log("Resources up to date, nothing to download");
            SaveResInfo();
            FinishStart();
            yield break;
        }
        m_totalBytes = SumSize(m_downList);
        Debug.Log(string.Format("{0} files to download, {1}", m_downList.Count, CSharpUtils.NetByteSize(m_totalBytes)));
        if (downloadDelegate != null)
        {
            downloadDelegate.DownloadSize(m_totalBytes);
        }
        else
        {
            Download();
        }
    }

    /// <summary>
    /// Downloads the launch's files (DownList), reporting progress and speed, then finishes the launch.
    /// </summary>
    public void Download()
    {
        StartCoroutine(DownloadFiles(new List<ResInfo>(m_downList), FinishStart));
    }

    /// <summary>
    /// Downloads those of the named bundles that are still only on the server, then tells the delegate and calls done.
    /// </summary>
    public void CheckAddRes(List<string> bundleFileNames, Action done)
    {
        List<ResInfo> missing = new List<ResInfo>();
        foreach (string name in bundleFileNames)
        {
            ResInfo info = GetResInfo(name);
            if (info != null && info.State == ResState.ResState_UseRemote && !missing.Contains(info))
            {
                missing.Add(info);
            }
        }
        if (missing.Count == 0 || !m_canDownloadAdd)
        {
            if (done != null)
            {
                done();
            }
            return;
        }
        StartCoroutine(DownloadFiles(missing, () => FinishAdd(done)));
    }

    /// <summary>
    /// Downloads every file of the add group that is still only on the server, then tells the delegate.
    /// </summary>
    public void DownloadAddRes()
    {
        if (!m_canDownloadAdd)
        {
            return;
        }
        List<ResInfo> add = new List<ResInfo>();
        foreach (ResInfo info in m_resInfos.Values)
        {
            if (info.State == ResState.ResState_UseRemote && info.Group == GetAddGroupName())
            {
                add.Add(info);
            }
        }
        StartCoroutine(DownloadFiles(add, () => FinishAdd(null)));
    }

    public void SaveResGroupInfo()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, ResGroupName), string.Join("\n", m_downGroups.ToArray()));
    }

    /// <summary>
    /// Downloads the files one by one; a file that fails ends the download, which still saves the list and calls done.
    /// </summary>
    private IEnumerator DownloadFiles(List<ResInfo> files, Action done)
    {
        m_totalBytes = SumSize(files);
        m_loadedBytes = 0;
        m_speed = 0;
        float startTime = Time.realtimeSinceStartup;
        Directory.CreateDirectory(Application.persistentDataPath);
        foreach (ResInfo info in files)
        {
            WWWEX www = new WWWEX(ResUrl(info.Name));
            yield return StartCoroutine(Wait(www));
            if (!www.isDownCompleted)
            {
                ReportError(www);
                break;
            }
            string path = Path.Combine(Application.persistentDataPath, info.Name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, www.WWWHander.bytes);
            if (!string.IsNullOrEmpty(info.Md5) && CSharpUtils.md5file(path) != info.Md5)
            {
                File.Delete(path);
                Debug.LogError("Download failed: " + www.url + " (" + DownException.FileNotFound + "): md5 differs from the list");
                break;
            }
            info.State = ResState.ResState_UseDownloaded;
            m_downList.Remove(info);
            m_loadedBytes += info.Size;
            float elapsed = Time.realtimeSinceStartup - startTime;
            m_speed = elapsed > 0 ? (int)(m_loadedBytes / elapsed) : m_loadedBytes;
            Debug.Log("Downloaded " + info.Name + " to " + path);
            if (downloadDelegate != null)
            {
                downloadDelegate.DownloadProgress(GetDownloadPercent());
                downloadDelegate.DownloadSpeed(m_speed);
            }
        }
        SaveResInfo();
        if (done != null)
        {
            done();
        }
    }

    /// <summary>
    /// Waits for a request, retrying it when it stalls, until it is done or out of retries.
    /// </summary>
    private IEnumerator Wait(WWWEX www)
    {
        while (!www.isDone)
        {
            www.CheckTimeOut();
            if (www.isTimeOut && !www.ReDo())
            {
                yield break;
            }
            yield return null;
        }
    }

    private void ReportError(WWWEX www)
    {
        DownException kind = www.isTimeOut ? DownException.TimeOut : DownException.FileNotFound;
        Debug.LogError("Download failed: " + www.url + " (" + kind + ")" + (www.isDone ? ": " + www.error : ""));
    }

    private void FinishStart()
    {
        // A file that failed stays on the launch's list, and the launch does not finish.
        if (m_downList.Count > 0)
        {
            return;
        }
        m_localVersion = m_remoteVersion;
        if (downloadDelegate != null)
        {
            downloadDelegate.DownloadFinish();
        }
        if (m_startDone != null)
        {
            m_startDone();
        }
    }

    private void FinishAdd(Action done)
    {
        if (downloadDelegate != null)
        {
            downloadDelegate.DownloadFinish();
        }
        if (done != null)
        {
            done();
        }
    }

    private string ResUrl(string fileName)
    {
        return CSingletonMonoBehaviour<AppEngine>.Instance.ResoureUrl.TrimEnd('/') + "/" + fileName;
    }

    /// <summary>
    /// The files shipped with the client, then those downloaded before (which take their place).
    /// </summary>
    private void LoadLocalInfo()
    {
        m_resInfos.Clear();
        m_localVersion = 0;
        LoadList(Path.Combine(Application.streamingAssetsPath, ResListName), ResState.ResState_UseLocal);
        LoadList(Path.Combine(Application.persistentDataPath, ResListName), ResState.ResState_UseDownloaded);
        string groupFile = Path.Combine(Application.persistentDataPath, ResGroupName);
        if (File.Exists(groupFile))
        {
            m_downGroups = new List<string>(File.ReadAllText(groupFile).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }

    private void LoadList(string path, ResState state)
    {
        if (!File.Exists(path))
        {
            return;
        }
        int version;
        string client;
        foreach (ResInfo info in ParseList(File.ReadAllText(path), out version, out client))
        {
            info.State = state;
            if (File.Exists(info.LocalPath))
            {
                m_resInfos[info.Name] = info;
            }
        }
        m_localVersion = Math.Max(m_localVersion, version);
    }

    /// <summary>
    /// Writes the list of what has been downloaded, under the server's version once the launch has it all.
    /// </summary>
    private void SaveResInfo()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("version=").Append(m_downList.Count == 0 ? m_remoteVersion : m_localVersion).Append('\n');
        sb.Append("client=").Append(m_remoteClient).Append('\n');
        foreach (ResInfo info in m_resInfos.Values)
        {
            if (info.State == ResState.ResState_UseDownloaded)
            {
                sb.Append(info).Append('\n');
            }
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, ResListName), sb.ToString());
    }

    private static List<ResInfo> ParseList(string text, out int version, out string client)
    {
        version = 0;
        client = string.Empty;
        List<ResInfo> list = new List<ResInfo>();
        foreach (string raw in text.Split('\n'))
        {
            string line = raw.Trim();
            if (line.StartsWith("version="))
            {
                version = int.Parse(line.Substring(8));
            }
            else if (line.StartsWith("client="))
            {
                client = line.Substring(7);
            }
            else if (line.Length > 0 && !line.StartsWith("#"))
            {
                ResInfo info = ResInfo.Parse(line);
                if (info != null)
                {
                    list.Add(info);
                }
            }
        }
        return list;
    }

    private static int SumSize(List<ResInfo> files)
    {
        int total = 0;
        foreach (ResInfo info in files)
        {
            total += info.Size;
        }
        return total;
    }

    /// <summary>
    /// Compares dotted versions part by part ("1.10" is above "1.9"); empty parts are skipped.
    /// </summary>
    private static int CompareVersion(string a, string b)
    {
        string[] pa = a.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
        string[] pb = b.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
        {
            int x = i < pa.Length ? int.Parse(pa[i]) : 0;
            int y = i < pb.Length ? int.Parse(pb[i]) : 0;
            if (x != y)
            {
                return x.CompareTo(y);
            }
        }
        return 0;
    }
}
