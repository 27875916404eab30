// Stand-in for UnityEngine.Input: no device is attached. Tests act as a finger with Input.SetTouches; as on a phone, the
// first touch also works the mouse (button 0, position, and the "Mouse X"/"Mouse Y" axes from its movement).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        static readonly List<Touch> s_touches = new List<Touch>();
        public static Touch[] touches { get { return s_touches.ToArray(); } }
        public static int touchCount { get { return s_touches.Count; } }
        public static Touch GetTouch(int index) { return s_touches[index]; }
        public static Vector3 mousePosition { get; set; }

        /// <summary>For tests: the touches of the frames to come (none lifts every finger); the first one moves the mouse.</summary>
        public static void SetTouches(params Touch[] touches)
        {
            s_touches.Clear();
            s_touches.AddRange(touches);
            if (touches.Length > 0) mousePosition = touches[0].position;
        }

        static bool FirstTouchIn(bool ended)
        {
            if (s_touches.Count == 0) return false;
            TouchPhase p = s_touches[0].phase;
            return (p == TouchPhase.Ended || p == TouchPhase.Canceled) == ended;
        }
        public static bool GetMouseButton(int button) { return button == 0 && FirstTouchIn(false); }
        public static bool GetMouseButtonUp(int button) { return button == 0 && FirstTouchIn(true); }

        // The engine's default mouse sensitivity is 0.1 per pixel.
        public static float GetAxis(string axisName)
        {
            if (!FirstTouchIn(false)) return 0f;
            if (axisName == "Mouse X") return s_touches[0].deltaPosition.x * 0.1f;
            if (axisName == "Mouse Y") return s_touches[0].deltaPosition.y * 0.1f;
            return 0f;
        }
    }
}
