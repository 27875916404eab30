/// <summary>
/// 下载时的异常类型
/// </summary>
public enum DownException
{
    /// <summary>
    /// Completion is 0, so a default value means done, not an error.
    /// </summary>
    IsDownCompleted = 0,
    TimeOut = 1,
    FileNotFound = 2,
}
