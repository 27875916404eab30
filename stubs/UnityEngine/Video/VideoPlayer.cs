// Stand-in for UnityEngine.Video.VideoPlayer: nothing is shown. Prepare reads the frame count and rate from the MP4 file the
// url names (its video track's sample count and duration); a played video counts as playing until its length has passed
// in game time.
using System;
using System.IO;

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        float m_startTime;
        bool m_playing;
        string m_url;

        /// <summary>A new address drops what was prepared.</summary>
        public string url { get { return m_url; } set { m_url = value; isPrepared = m_playing = false; frameCount = 0; frameRate = 0f; } }
        public bool isPrepared { get; private set; }
        public ulong frameCount { get; private set; }
        public float frameRate { get; private set; }
        public bool isPlaying { get { return m_playing && Time.time - m_startTime < frameCount / frameRate; } }

        public void Prepare()
        {
            string path = url != null && url.StartsWith("file://") ? url.Substring(7) : url;
            if (isPrepared || string.IsNullOrEmpty(path)) return;
            // Preparing is synchronous here: isPrepared is true as soon as this returns, and no
            // prepareCompleted event fires; Unity prepares in the background and reports when it
            // is done.
            try
            {
                using (FileStream s = File.OpenRead(path))
                {
                    Mp4Track video = new Mp4Track();
                    Walk(s, s.Length, null, video);
                    if (video.samples == 0 || video.duration == 0 || video.timescale == 0) throw new InvalidDataException("no video track");
                    frameCount = video.samples;
                    frameRate = (float)(video.samples * (double)video.timescale / video.duration);
                    isPrepared = true;
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // Unity reports such failures through the errorReceived event; this stub only logs
                // them and leaves isPrepared false.
                Debug.LogError("VideoPlayer cannot play url " + url + ": " + e.Message);
            }
        }

        public void Play()
        {
            Prepare();
            if (!isPrepared) return;
            // Playback starts in this call, with no wait and no event, and it does not loop.
            m_playing = true;
            m_startTime = Time.time;
        }

        sealed class Mp4Track
        {
            public bool isVideo;
            public uint timescale;
            public ulong duration, samples;
        }

        // Reads the boxes in [position, end): goes down moov/trak/mdia/minf/stbl and keeps the first video track's numbers.
        static void Walk(Stream s, long end, Mp4Track track, Mp4Track video)
        {
            byte[] b = new byte[8];
            while (s.Position + 8 <= end)
            {
                long start = s.Position;
                long size = U32(s, b);
                string type = System.Text.Encoding.ASCII.GetString(Read(s, b, 4), 0, 4);
                if (size == 1) size = (long)U64(s, b);
                else if (size == 0) size = end - start;
                if (size < 8) return;
                long next = start + size;
                switch (type)
                {
                    case "moov": case "mdia": case "minf": case "stbl":
                        Walk(s, next, track, video);
                        break;
                    case "trak":
                        Mp4Track t = new Mp4Track();
                        Walk(s, next, t, video);
                        if (t.isVideo && video.samples == 0) { video.timescale = t.timescale; video.duration = t.duration; video.samples = t.samples; }
                        break;
                    case "mdhd":
                        if (track == null) break;
                        bool v1 = Read(s, b, 4)[0] == 1;
                        s.Position += v1 ? 16 : 8;
                        track.timescale = U32(s, b);
                        track.duration = v1 ? U64(s, b) : U32(s, b);
                        break;
                    case "hdlr":
                        if (track == null) break;
                        s.Position += 8;
                        track.isVideo = System.Text.Encoding.ASCII.GetString(Read(s, b, 4), 0, 4) == "vide";
                        break;
                    case "stsz":
                        if (track == null) break;
                        s.Position += 8;
                        track.samples = U32(s, b);
                        break;
                }
                s.Position = next;
            }
        }

        static byte[] Read(Stream s, byte[] b, int n)
        {
            if (s.Read(b, 0, n) != n) throw new EndOfStreamException();
            return b;
        }
        static uint U32(Stream s, byte[] b) { Read(s, b, 4); return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]); }
        static ulong U64(Stream s, byte[] b) { ulong hi = U32(s, b); return hi << 32 | U32(s, b); }
    }
}
