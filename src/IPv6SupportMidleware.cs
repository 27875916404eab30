using System.Net;
using System.Net.Sockets;

/// <summary>
/// Picks the address and family a socket connects with, so that a network with only IPv6 gets an IPv6 socket.
/// </summary>
public static class IPv6SupportMidleware
{
    /// <summary>
    /// The host's IPv4 address when it has one, else its first (IPv6) address.
    /// </summary>
    public static void getIPType(string host, string port, out string ipAddress, out AddressFamily family)
    {
        IPAddress[] addresses = Dns.GetHostAddresses(host);
        IPAddress chosen = System.Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork);
        if (chosen == null)
        {
            chosen = addresses[0];
        }
        ipAddress = chosen.ToString();
        family = chosen.AddressFamily;
    }
}
