// Stand-in for UnityEngine.WWW: fetches a file:// address (or a plain path) at once, and an http(s):// address on a
// background task; isDone, progress, error, text and bytes read back as Unity's do.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_http = new HttpClient();
        readonly Task<byte[]> m_task;
        byte[] m_bytes;
        string m_error;
        bool m_done;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                m_task = s_http.GetByteArrayAsync(url);
                return;
            }
            string path = url.StartsWith("file://") ? Uri.UnescapeDataString(url.Substring(7)) : url;
            try { m_bytes = File.ReadAllBytes(path); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { m_error = "Couldn't open file " + path; }
            m_done = true;
        }

        public string url { get; private set; }

        public bool isDone
        {
            get
            {
                if (!m_done && m_task != null && m_task.IsCompleted)
                {
                    if (m_task.IsFaulted) m_error = m_task.Exception.GetBaseException().Message;
                    else if (m_task.IsCanceled) m_error = "Request aborted";
                    else m_bytes = m_task.Result;
                    m_done = true;
                }
                return m_done;
            }
        }
        public override bool keepWaiting { get { return !isDone; } }
        /// <summary>
        /// This stub jumps straight from 0 to 1 when the fetch ends; Unity's WWW reports fractional
        /// progress while a download runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public int bytesDownloaded { get { return isDone && m_bytes != null ? m_bytes.Length : 0; } }
        public string error { get { return isDone ? m_error : null; } }
        public byte[] bytes { get { return isDone && m_bytes != null ? m_bytes : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public AssetBundle assetBundle { get { return isDone && m_bytes != null ? AssetBundle.LoadFromMemory(m_bytes) : null; } }

        public void Dispose() { m_bytes = null; }
    }
}
