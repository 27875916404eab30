using System.Collections.Generic;
using SLua;

/// <summary>
/// The game server connection: it owns the SocketManager, sends CommandMessages through it and keeps the
/// packets that arrive until the game takes them. The socket callbacks come from the socket's threads; each frame
/// the Lua scripts hear on the main thread of the connect (CallNetConnected), of each packet (CallNetReceive) and
/// of the disconnect (CallNetDisconnected).
/// </summary>
[CustomLuaClass]
public class NetCenter : IUpdator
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
    private volatile bool m_connectedToTell;
    private volatile bool m_disconnectedToTell;
    private readonly Queue<CommandMessage> m_received = new Queue<CommandMessage>();

    public bool IsConnected
    {
        get { return m_connected; }
    }

    public static NetCenter LuaInstance()
    {
        return Singleton<NetCenter>.Instance;
    }

    /// <summary>
    /// The battle report a server message's body holds, handed on to the battles.
    /// </summary>
    public static void SetBattleReport(ByteArray body)
    {
        m_battleReport = Serilizer.Deserialize<tutorial.SCBattleReport>(body.GetData());
    }

    /// <summary>
    /// The PvE hero list a server message's body holds, handed on to the PvE battles.
    /// </summary>
    public static void SetPVEHeroInfo(ByteArray body)
    {
        PVEHeroInfoCD = Serilizer.Deserialize<tutorial.CSFightPVE>(body.GetData());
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
        UpdatorManager.GetInstance().AddUpdator(this);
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
        m_connectedToTell = false;
        m_disconnectedToTell = false;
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
        m_connectedToTell = true;
    }

    public void socketWrapperDisconnected()
    {
        m_connected = false;
        m_disconnectedToTell = true;
    }

    public void UpdateByTime(float time)
    {
        if (m_connectedToTell)
        {
            m_connectedToTell = false;
            CsharpCallLuaMgr.instance.Call("CallNetConnected");
        }
        CommandMessage msg;
        while (PopMessage(out msg))
        {
            CsharpCallLuaMgr.instance.Call("CallNetReceive", msg);
        }
        if (m_disconnectedToTell)
        {
            m_disconnectedToTell = false;
            CsharpCallLuaMgr.instance.Call("CallNetDisconnected");
        }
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
