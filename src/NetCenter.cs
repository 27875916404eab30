using System.Collections.Generic;

/// <summary>
/// The game server connection: it owns the SocketManager, sends CommandMessages through it and keeps the
/// packets that arrive until the game takes them. The socket callbacks come from the socket's threads.
/// </summary>
public class NetCenter
{
    /// <summary>
    /// The last battle report and PvE hero list the server sent, read by the battle scenes.
    /// </summary>
    public static tutorial.SCBattleReport m_battleReport;
    public static tutorial.CSFightPVE PVEHeroInfoCD;

    public LoginFlow loginFlow;
    public string account;
    public int svr;

    private SocketManager m_socket;
    private volatile bool m_connected;
    private readonly Queue<CommandMessage> m_received = new Queue<CommandMessage>();

    public bool IsConnected
    {
        get { return m_connected; }
    }

    /// <summary>
    /// Connects to the game server; after a disconnect it connects again.
    /// </summary>
    public void Connect(string ip, int port)
    {
        if (m_socket == null)
        {
            m_socket = new SocketManager();
        }
        m_socket.Connect(ip, port);
    }

    public void Disconnect()
    {
        if (m_socket != null)
        {
            m_socket.stopAndDestory();
            m_socket = null;
        }
        m_connected = false;
    }

    public void SendCMDMessage(ref CommandMessage msg)
    {
        byte[] buf = msg.ToBytes();
        m_socket.SendBuf(buf, buf.Length);
    }

    /// <summary>
    /// The oldest packet received and not yet taken, if any.
    /// </summary>
    public bool PopMessage(out CommandMessage msg)
    {
        lock (m_received)
        {
            if (m_received.Count > 0)
            {
                msg = m_received.Dequeue();
                return true;
            }
        }
        msg = new CommandMessage();
        return false;
    }

    public void socketWrapperConnected()
    {
        m_connected = true;
    }

    public void socketWrapperDisconnected()
    {
        m_connected = false;
    }

    public void receivedBufFromCPPCurlWrapper(ref byte[] buf, int len)
    {
        CommandMessage msg = CommandMessage.FromBytes(buf, len);
        lock (m_received)
        {
            m_received.Enqueue(msg);
        }
    }
}
