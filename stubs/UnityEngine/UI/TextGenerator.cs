// Stand-in for the engine's TextGenerator, TextGenerationSettings and UIVertex. The layout is plain: a full-width
// (CJK and the like) character is fontSize wide, any other half of it, a line is fontSize * lineSpacing high; lines
// wrap at the extents' width when wrapping is on, and lines below the extents' height are cut off when truncating.
// Rich-text tags take no room. Each laid-out character gives a quad of four vertices.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public UI.VerticalWrapMode verticalOverflow;
        public UI.HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
    }

    public sealed class TextGenerator
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        public int characterCount { get; private set; }
        public int characterCountVisible { get; private set; }
        public int lineCount { get; private set; }
        public IList<UIVertex> verts { get { return m_Verts; } }

        static float CharWidth(char c, int size) { return c >= 0x1100 ? size : size * 0.5f; }
        static float LineHeight(TextGenerationSettings s, int size) { return size * (s.lineSpacing == 0f ? 1f : s.lineSpacing); }

        // Lays the text out; each entry is one character index with its line and its left edge.
        static List<(int index, int line, float x)> Layout(string str, TextGenerationSettings s, int size, out int lines, out float maxWidth)
        {
            var placed = new List<(int, int, float)>();
            bool wrap = s.horizontalOverflow == UI.HorizontalWrapMode.Wrap && s.generationExtents.x > 0f;
            int line = 0;
            float x = 0f;
            maxWidth = 0f;
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                if (c == '\n') { line++; x = 0f; continue; }
                // From '<' to the next '>' is dropped as a tag here; Unity skips only tags it
                // knows and shows other text as written.
                if (s.richText && c == '<')
                {
                    int end = str.IndexOf('>', i);
                    if (end > i) { i = end; continue; }
                }
                float w = CharWidth(c, size);
                if (wrap && x > 0f && x + w > s.generationExtents.x) { line++; x = 0f; }
                placed.Add((i, line, x));
                x += w;
                if (x > maxWidth) maxWidth = x;
            }
            lines = str.Length == 0 ? 0 : line + 1;
            return placed;
        }

        int FitSize(string str, TextGenerationSettings s)
        {
            if (!s.resizeTextForBestFit) return s.fontSize;
            for (int size = s.resizeTextMaxSize; size > s.resizeTextMinSize; size--)
            {
                Layout(str, s, size, out int lines, out float width);
                if (lines * LineHeight(s, size) <= s.generationExtents.y && (s.horizontalOverflow == UI.HorizontalWrapMode.Wrap || width <= s.generationExtents.x)) return size;
            }
            return s.resizeTextMinSize;
        }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            str = str ?? "";
            m_Verts.Clear();
            int size = FitSize(str, settings);
            float lh = LineHeight(settings, size);
            var placed = Layout(str, settings, size, out int lines, out float width);
            bool truncate = settings.verticalOverflow == UI.VerticalWrapMode.Truncate && settings.generationExtents.y > 0f;
            int visibleLines = truncate ? Mathf.Min(lines, Mathf.FloorToInt(settings.generationExtents.y / lh + 0.001f)) : lines;
            characterCount = str.Length;
            characterCountVisible = 0;
            foreach (var p in placed)
            {
                if (p.line >= visibleLines) break;
                characterCountVisible = p.index + 1;
                float w = CharWidth(str[p.index], size), top = -p.line * lh;
                Color32 col = settings.color;
                foreach (Vector2 corner in new[] { new Vector2(p.x, top), new Vector2(p.x + w, top), new Vector2(p.x + w, top - lh), new Vector2(p.x, top - lh) })
                    m_Verts.Add(new UIVertex { position = corner, color = col });
            }
            lineCount = visibleLines;
            return true;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = UI.HorizontalWrapMode.Overflow;
            Layout(str ?? "", settings, settings.fontSize, out int lines, out float width);
            return width;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            Layout(str ?? "", settings, settings.fontSize, out int lines, out float width);
            return lines * LineHeight(settings, settings.fontSize);
        }
    }
}
