// Stand-in for the game's server (not rebuilt): a TCP listener on 127.0.0.1 (a free port, or the one given) that reads the
// client's frames (a 4-byte host-order total length, the length counting itself, then the rest) and answers each by
// sending it back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer : IDisposable
{
    readonly TcpListener m_listener;
    readonly List<TcpClient> m_clients = new List<TcpClient>();

    /// <summary>Every frame received, whole, in order.</summary>
    public readonly List<byte[]> Received = new List<byte[]>();

    /// <summary>Listens at the port (0: a free one).</summary>
    public GameServer(int port = 0)
    {
        m_listener = new TcpListener(IPAddress.Loopback, port);
        m_listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = m_listener.AcceptTcpClient();
                lock (m_clients) m_clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    void Serve(TcpClient client)
    {
        try
        {
            NetworkStream stream = client.GetStream();
            byte[] head = new byte[4];
            while (true)
            {
                stream.ReadExactly(head, 0, 4);
                byte[] frame = new byte[BitConverter.ToInt32(head, 0)];
                head.CopyTo(frame, 0);
                stream.ReadExactly(frame, 4, frame.Length - 4);
                lock (Received) Received.Add(frame);
                stream.Write(frame, 0, frame.Length);
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        catch (InvalidOperationException) { }
    }

    /// <summary>Closes every connection, as a server restart would; the listener stays up.</summary>
    public void DropClients()
    {
        lock (m_clients)
        {
            foreach (TcpClient c in m_clients) c.Close();
            m_clients.Clear();
        }
    }

    public void Dispose()
    {
        m_listener.Stop();
        DropClients();
    }
}
