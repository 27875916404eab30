using System;

/// <summary>
/// One packet of the game socket: a command, its action and a protobuf body. As bytes it is framed as
/// Constants describes: total length, command, action (4 bytes each, host order), then the body.
/// </summary>
[SLua.CustomLuaClass]
public struct CommandMessage
{
    private int m_cmd;
    private int m_action;
    private byte[] m_body;

    public int Cmd
    {
        get { return m_cmd; }
    }

    public int Action
    {
        get { return m_action; }
    }

    public void Reset()
    {
        m_cmd = 0;
        m_action = 0;
        m_body = null;
    }

    public void PutCmd(int cmd)
    {
        m_cmd = cmd;
    }

    public void PutAction(int action)
    {
        m_action = action;
    }

    public void WriteProtobuf(SLua.ByteArray data)
    {
        m_body = data.GetData();
    }

    public SLua.ByteArray ReadProtobuf()
    {
        return new SLua.ByteArray(m_body ?? new byte[0]);
    }

    /// <summary>
    /// The packet as it goes on the wire.
    /// </summary>
    public byte[] ToBytes()
    {
        int bodyLength = m_body != null ? m_body.Length : 0;
        byte[] buf = new byte[Constants.STMINHEADERSIZE + bodyLength];
        BitConverter.GetBytes(buf.Length).CopyTo(buf, 0);
        BitConverter.GetBytes(m_cmd).CopyTo(buf, 4);
        BitConverter.GetBytes(m_action).CopyTo(buf, 8);
        if (bodyLength > 0)
        {
            Array.Copy(m_body, 0, buf, Constants.STMINHEADERSIZE, bodyLength);
        }
        return buf;
    }

    /// <summary>
    /// The packet held in the first len bytes of buf.
    /// </summary>
    public static CommandMessage FromBytes(byte[] buf, int len)
    {
        CommandMessage msg = new CommandMessage();
        msg.m_cmd = BitConverter.ToInt32(buf, 4);
        msg.m_action = BitConverter.ToInt32(buf, 8);
        msg.m_body = new byte[len - Constants.STMINHEADERSIZE];
        Array.Copy(buf, Constants.STMINHEADERSIZE, msg.m_body, 0, msg.m_body.Length);
        return msg;
    }
}
