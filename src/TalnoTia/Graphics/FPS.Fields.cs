using UnityEngine;

namespace TalnoTia.Graphics
{
    /// <summary>
    /// The frame-rate label's state: frames are counted over updateInterval seconds of real time.
    /// </summary>
    public partial class FPS
    {
        public float updateInterval = 0.5f;

        private GUIStyle _labelStyle;
        private float lastInterval;
        private int frames;
        private float currFPS;
    }
}
