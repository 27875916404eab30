// Stand-in for UnityEngine.Ping: one ICMP echo sent in the background. As in Unity, isDone turns true when the answer
// comes, time is then its round trip in milliseconds (-1 before), and with no answer isDone stays false.
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Ping
    {
        readonly Task<PingReply> m_reply;

        public Ping(string address)
        {
            ip = address;
            m_reply = new System.Net.NetworkInformation.Ping().SendPingAsync(address, 5000);
        }

        public string ip { get; private set; }
        public bool isDone { get { return m_reply.IsCompletedSuccessfully && m_reply.Result.Status == IPStatus.Success; } }
        public int time { get { return isDone ? (int)m_reply.Result.RoundtripTime : -1; } }
    }
}
