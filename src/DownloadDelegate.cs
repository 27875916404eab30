using UnityEngine;

/// <summary>
/// Progress is an int percentage, so it moves in whole-percent steps.
/// </summary>
public interface DownloadDelegate
{
    /// <summary>
    /// 下载总大小
    /// </summary>
    /// <param name="byteSize">Byte size.</param>
    void DownloadSize(int byteSize);

    /// <summary>
    /// 下载进度
    /// </summary>
    /// <param name="progress">百分比进度.</param>
    void DownloadProgress(int progress);

    /// <summary>
    /// 下载速度
    /// </summary>
    /// <param name="speed">速度（byte/秒）.</param>
    void DownloadSpeed(int speed);

    /// <summary>
    /// 下载结束
    /// </summary>
    void DownloadFinish();
}
