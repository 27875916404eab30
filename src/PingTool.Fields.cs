using System;

/// <summary>
/// PingTool's state: the address it pings, who hears the result and how long it waits.
/// </summary>
public partial class PingTool
{
    private static PingTool _instance;

    public string s_ip = string.Empty;
    public Action<int> s_callback;

    /// <summary>
    /// Seconds to wait for the answer.
    /// </summary>
    public int s_timeout = 30;
}
