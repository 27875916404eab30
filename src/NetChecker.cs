using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using SLua;

/// <summary>
/// The network as the game's scripts see it: whether the game's server host (AppEngine.GetUserCenterIP, a
/// setting) answers a ping, and this device's address towards it.
/// </summary>
[CustomLuaClass]
public class NetChecker
{
    public const string Reachable = "Reachable";
    public const string NotReachable = "NotReachable";

    public static readonly NetChecker instance = new NetChecker();

    private string m_status = NotReachable;

    public bool HasNet()
    {
        return GetNetStatus() == Reachable;
    }

    /// <summary>
    /// The local address a connection to the server host leaves from, or an empty string with no route to it.
    /// </summary>
    public string GetLocalIP()
    {
        try
        {
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.Connect(AppEngine.GetUserCenterIP(), 80);
                return ((IPEndPoint)socket.LocalEndPoint).Address.ToString();
            }
        }
        catch (SocketException)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Pings the server host and keeps the answer for NetStatus.
    /// </summary>
    public void CheckNetStatus()
    {
        try
        {
            using (Ping ping = new Ping())
            {
                m_status = ping.Send(AppEngine.GetUserCenterIP(), 1000).Status == IPStatus.Success ? Reachable : NotReachable;
            }
        }
        catch (PingException)
        {
            m_status = NotReachable;
        }
    }

    /// <summary>
    /// The status as last checked.
    /// </summary>
    public string NetStatus()
    {
        return m_status;
    }

    public string GetNetStatus()
    {
        CheckNetStatus();
        return NetStatus();
    }
}
