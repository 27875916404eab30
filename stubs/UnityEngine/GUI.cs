// Stand-in for the engine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, Event) and text enums: values are
// held and nothing is drawn. EngineLoop calls OnGUI each frame with the mouse's event (from Input's first touch), then
// Repaint; Event.current is the event being handled (none outside OnGUI). A button answers true when the mouse goes up
// inside its rect.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public Font font { get; set; }
    }

    public sealed class GUISkin
    {
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle textArea { get; set; } = new GUIStyle();
    }

    public sealed class GUILayoutOption { }

    public static class GUI
    {
        public static int depth { get; set; }
        public static GUISkin skin { get; set; } = new GUISkin();
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        /// <summary>For the Player: the buttons drawn in the last frame's OnGUI (Repaint), text and rect.</summary>
        public static readonly List<(string text, Rect position)> shownButtons = new List<(string, Rect)>();

        public static bool Button(Rect position, string text)
        {
            Event e = Event.current;
            if (e == null) return false;
            if (e.type == EventType.Repaint) shownButtons.Add((text, position));
            return e.type == EventType.MouseUp && position.Contains(e.mousePosition);
        }
    }

    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8 }

    public sealed class Event
    {
        public static Event current { get; set; }
        public EventType type { get; set; }
        /// <summary>In GUI coordinates: from the screen's top left.</summary>
        public Vector2 mousePosition { get; set; }

        /// <summary>A frame's events: the mouse's, if Input's first touch began, moved or ended, then Repaint.</summary>
        internal static IEnumerable<Event> OfFrame()
        {
            Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            TouchPhase phase = Input.touchCount > 0 ? Input.GetTouch(0).phase : TouchPhase.Stationary;
            if (phase == TouchPhase.Began) yield return new Event { type = EventType.MouseDown, mousePosition = mouse };
            else if (phase == TouchPhase.Moved) yield return new Event { type = EventType.MouseDrag, mousePosition = mouse };
            else if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) yield return new Event { type = EventType.MouseUp, mousePosition = mouse };
            yield return new Event { type = EventType.Repaint, mousePosition = mouse };
        }
    }
}
