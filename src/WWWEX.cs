/*
 * Wraps a Unity WWW download with stall detection and a capped number of restarts, and adds static
 * helpers that read and write files. A caller repeatedly calls CheckTimeOut, which counts calls in
 * a row without progress and raises isTimeOut once the count passes TimeOut. The caller can then
 * call ReDo, which disposes the current WWW and starts a new one on the same url until the retry
 * cap is spent. FileHelp pairs a length-prefixed binary writer and reader, several text writers,
 * and a first-line text reader. Every FileHelp I/O method except FileExists prints exceptions to
 * the console instead of throwing them.
 */
using System;
using UnityEngine;
using System.IO;

public sealed class WWWEX
{
    /// <summary>
    /// Shared by all instances: CheckTimeOut raises it to the highest stall count seen, and no
    /// method here lowers it.
    /// </summary>
    private static uint MaxWaitCount = 0;

    /// <summary>
    /// Consecutive CheckTimeOut calls without progress; the isTimeOut setter resets it to 0 when
    /// given false.
    /// </summary>
    private uint TimeOutValue = 0;
    /// <summary>
    /// 超时次数
    /// </summary>
    private int _TimeOutTimes = 0;
    /// <summary>
    /// 超时异常
    /// </summary>
    private bool _isTimeOut = false;

    /// <summary>
    /// ReDo compares this against TimeOutTimes after incrementing it, so ten restarts are allowed
    /// and the eleventh call fails.
    /// </summary>
    private readonly int MaxTryNum = 10;
    public static readonly int DefTimeOutCount = 330;
    /// <summary>
    /// 网络下载地址
    /// </summary>
    public string url { get; set; }
    /// <summary>
    /// 下载地址是否下载完成
    /// </summary>
    public  bool isDone
    {
        get
        {
            // After Dispose the handler is null, so this reports not done instead of touching it.
            if (IsDisposed) return false;
            return this.WWWHander.isDone;
        }
    }
    /// <summary>
    /// 下载成功
    /// </summary>
    public  bool isDownCompleted
    {
        get
        {
            // isDone is evaluated first, so error is never read once the instance is disposed.
            return isDone && error == null;
        }
    }
    public int TimeOutTimes
    {
        get
        {
            return this._TimeOutTimes;
        }
        set
        {
            _TimeOutTimes = value;
        }

    }
    /// <summary>
    /// 超时异常
    /// </summary>
    public bool isTimeOut
    {
        get
        {
            return _isTimeOut;
        }
        set
        {
            this._isTimeOut = value;
            // Clearing the flag also zeroes the stall count, so a restarted download gets a full
            // TimeOut window.
            if (!_isTimeOut)
                TimeOutValue = 0;
        }
    }
    /// <summary>
    /// 上一帧的下载进度
    /// </summary>
    public  float progressLastFrame { get; set; }
    /// <summary>
    /// 下载进度
    /// </summary>
    public float progress
    {
        get
        {
            if (IsDisposed) return 0;
            return this.WWWHander.progress;
        }
    }
    /// <summary>
    /// 下载的资源的错误消息
    /// </summary>
    public string error
    {
        get
        {
            return this.WWWHander.error;
        }
    }
    public int TimeOut { get; set; }
    public WWWEX(string _url, int _timeOut = 0)
    {
        // Zero selects DefTimeOutCount, so WWWEX(url) allows 330 stalled checks before a timeout.
        if (_timeOut == 0)
        {
            TimeOut = DefTimeOutCount;
        }
        else
        {
            TimeOut = _timeOut;
        }
        this.WWWHander = new WWW(_url);
        this.IsDisposed = false;
        isTimeOut = false;
        url = _url;
    }
    public WWW WWWHander { get; set; }
    public bool IsDisposed { get; set; }
    public void Dispose()
    {
        if (!IsDisposed)
        {
            WWWHander.Dispose();
            IsDisposed = true;
            WWWHander = null;
        }
    }
    /// <summary>
    /// 重新请求下载，未超过最大重试次数返回true，否则返回false
    /// </summary>
    public bool ReDo()
    {
        bool Resulut = true;
        // The attempt count rises before the check, and nothing here ever lowers it, so the cap
        // covers the object's whole life.
        TimeOutTimes += 1;
        if (MaxTryNum >= TimeOutTimes)
        {
            // The old handler is released first, then IsDisposed is set back to false so the
            // getters and CheckTimeOut use the new request.
            Dispose();
            this.WWWHander = new WWW(url);
            this.IsDisposed = false;
            isTimeOut = false;
            // Zeroing the progress baseline lets the first reported progress of the new request
            // count as a rise.
            progressLastFrame = 0;
            
        }
        else
        {         
            Debug.LogError("*************************time out try false!");
            Resulut = false;
        }

        return Resulut;
    }
    public void CheckTimeOut()
    {
        if (IsDisposed) return;
        // A finished download with an error still passes this check, because isDownCompleted
        // requires error to be null.
        if (isDownCompleted) return;
        if (MaxWaitCount < TimeOutValue)
            MaxWaitCount = TimeOutValue;
        // Only a strict rise in progress resets the stall counter. Each call without one adds 1,
        // so with the default limit of 330 the 331st call in a row flags a timeout.
        if (progress > progressLastFrame)
        {
            progressLastFrame = progress;
            TimeOutValue = 0;
        }
        else
        {
            TimeOutValue++;
            if (TimeOutValue > TimeOut)
            {
                isTimeOut = true;
            }
        }
    }
}
public class FileHelp
{
    public FileHelp() { }
    /// <summary>
    /// Writes a 4-byte Int32 length and then the bytes, so a 3-byte array gives a 7-byte file;
    /// ReadFileBinary expects this layout.
    /// </summary>
    public static void WriteFile(string path, byte[] data)
    {
        FileStream fstr = null;
        BinaryWriter bw = null;
        try
        {
            // FileMode.Create truncates an existing file. The parent directory is not created
            // here, so a missing one ends in the catch.
            fstr = new FileStream(path, FileMode.Create, FileAccess.Write);
            bw = new BinaryWriter(fstr);
            bw.Write(data.Length);
            bw.Write(data);
            bw.Flush();
        }
        catch (Exception e)
        {
            Console.WriteLine("Save file failed :[ " + e.ToString() + " ]");
        }
        finally
        {
            if (bw != null)
                bw.Close();
            if (fstr != null)
                fstr.Close();
        }

    }
    public static byte[] ReadFileBinary(string path)
    {
        FileStream fstr = null;
        BinaryReader br = null;
        byte[] result = null;
        int count = 0;
        try
        {
            fstr = new FileStream(path, FileMode.Open, FileAccess.Read);
            br = new BinaryReader(fstr);
            // The length prefix decides how many bytes are read, and ReadBytes returns fewer if
            // the file is shorter than the prefix claims.
            count = br.ReadInt32();
            result = br.ReadBytes(count);
            // The finally block still closes both streams before this value returns. Any exception
            // instead falls through to return null.
            return result;
        }
        catch (Exception e)
        {
            Console.WriteLine("Save file failed :[ " + e.ToString() + " ]");
        }
        finally
        {
            if (br != null)
                br.Close();
            if (fstr != null)
                fstr.Close();
        }
        return null;
    }
    public static void WriteFile(string path, string data)
    {

        // Unlike the binary writer, this overload creates missing parent directories before
        // opening the file.
        string dire = Path.GetDirectoryName(path);
        if (!Directory.Exists(dire))
        {
            Directory.CreateDirectory(dire);
        }
        FileStream fstr = null;
        StreamWriter sw = null;
        try
        {
            string filePath = path;
            bool isCreate = false;
            // Both branches open with FileMode.Create, so an existing file is overwritten either
            // way; isCreate has no effect on that.
            if (File.Exists(filePath))
            {
                isCreate = true;
                fstr = new FileStream(filePath, FileMode.Create);
            }
            else
            {
                isCreate = false;
                fstr = new FileStream(filePath, FileMode.Create);
            }
            sw = new StreamWriter(fstr);
            // WriteLine appends a line terminator after data, unlike CreateFile, which writes data
            // unchanged.
            sw.WriteLine(data);
            sw.Flush();

        }
        catch (Exception e)
        {
            Console.WriteLine("Save file failed :[ " + e.ToString() + " ]");
        }
        finally
        {
            if (sw != null)
                sw.Close();
            if (fstr != null)
                fstr.Close();
        }
    }
    public static string ReadFile(string path)
    {
        FileStream fstr = null;
        StreamReader sr = null;
        string result = string.Empty;
        try
        {
            fstr = new FileStream(path, FileMode.Open, FileAccess.Read);
            sr = new StreamReader(fstr);
            // Only the first line is returned. An empty file yields null, while an open failure
            // leaves string.Empty.
            result = sr.ReadLine();
        }
        catch (Exception e)
        {
            Console.WriteLine("  201309151446 "+e.ToString());
        }
        finally
        {
            if (sr != null)
                sr.Close();
            if (fstr != null)
                fstr.Close();
        }
        return result;
    }
    public static void CreateFile(string path, string data)
    {
        string dire = Path.GetDirectoryName(path);
        if (!Directory.Exists(dire))
        {
            Directory.CreateDirectory(dire);
        }
        FileStream fstr = null;
        StreamWriter sw = null;
        try
        {
            fstr = new FileStream(path, FileMode.Create, FileAccess.Write);
            sw = new StreamWriter(fstr);
            // Writes data exactly, with no trailing newline, after creating any missing
            // directories and overwriting the file.
            sw.Write(data);
            sw.Flush();
        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
        }
        finally
        {
            if (sw != null)
                sw.Close();
            if (fstr != null)
                fstr.Close();
        }
    }
    public static bool FileExists(string path)
    {
        return File.Exists(path);
    }
    public static void DeleteFile(string path)
    {
        try
        {
            // The existence check means a missing file is a silent no-op. Delete failures are only
            // printed.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString()+" 201412241503 ");
        }
    }
    public static void WriteTxtFile(string path, string data)
    {
        FileStream fstr = null;
        StreamWriter sw = null;
        try
        {
            string filePath = path;
            // An existing file is appended to, so each call adds one line. Parent directories are
            // not created here.
            if (File.Exists(filePath))
            {
                fstr = new FileStream(filePath, FileMode.Append);
            }
            else
            {
                fstr = new FileStream(filePath, FileMode.Create);
            }
            sw = new StreamWriter(fstr);
            sw.WriteLine(data);
            sw.Flush();
        }
        catch (Exception e)
        {
            Console.WriteLine("Save file failed :[ " + e.ToString() + " ]");
        }
        finally
        {
            if (sw != null)
                sw.Close();
            if (fstr != null)
                fstr.Close();
        }
    }
}
