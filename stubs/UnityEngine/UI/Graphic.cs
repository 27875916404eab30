// Stand-in for UnityEngine.UI's graphics (Graphic, MaskableGraphic, Text, Image, RawImage, Mask, RectMask2D) and the
// CanvasRenderer: they keep what the code sets (texts, colours, sprites, fills) so it can be read back; nothing is drawn.
// As the canvas does, a graphic marked dirty (on enable, or by SetVerticesDirty) gets its mesh rebuilt once a frame:
// its own quad, then each mesh effect's ModifyMesh. A text's preferred size comes from the plain layout of TextGenerator.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual Material material { get; set; }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform
        {
            get
            {
                gameObject.SwapToRectTransform();
                return (RectTransform)transform;
            }
        }
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
        internal static readonly List<Graphic> s_dirty = new List<Graphic>();
        bool m_dirty;

        public virtual void SetVerticesDirty()
        {
            if (m_dirty) return;
            m_dirty = true;
            s_dirty.Add(this);
        }
        public virtual void SetMaterialDirty() { }
        public virtual void SetNativeSize() { }
        protected override void OnEnable() { SetVerticesDirty(); }

        /// <summary>Rebuilds the meshes of the graphics marked dirty that are active (the canvas's update before drawing).</summary>
        internal static void RebuildDirty()
        {
            Graphic[] dirty = s_dirty.ToArray();
            s_dirty.Clear();
            foreach (Graphic g in dirty)
            {
                g.m_dirty = false;
                if (!g || !g.IsActive()) continue;
                VertexHelper vh = new VertexHelper();
                g.OnPopulateMesh(vh);
                foreach (BaseMeshEffect effect in g.GetComponents<BaseMeshEffect>()) effect.ModifyMesh(vh);
                Mesh mesh = new Mesh();
                vh.FillMesh(mesh);
                g.canvasRenderer.SetMesh(mesh);
            }
        }

        // The mesh a plain graphic gives: one quad over its rectangle.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), color, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), color, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), color, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), color, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    /// <summary>Keeps the mesh a graphic was last rebuilt with.</summary>
    public sealed class CanvasRenderer
    {
        Mesh m_Mesh;
        public void SetMesh(Mesh mesh) { m_Mesh = mesh; }
        public Mesh GetMesh() { return m_Mesh; }
    }

    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

    public class Text : MaskableGraphic
    {
        string m_Text = "";
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }

        TextGenerator m_Cached;
        // The generator as laid out for the current text and rectangle.
        public TextGenerator cachedTextGenerator
        {
            get
            {
                if (m_Cached == null) m_Cached = new TextGenerator();
                m_Cached.Populate(text, GetGenerationSettings(rectTransform.rect.size));
                return m_Cached;
            }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings
            {
                generationExtents = extents, font = font, fontSize = fontSize, fontStyle = fontStyle, textAnchor = alignment,
                lineSpacing = lineSpacing, richText = supportRichText, color = color,
                resizeTextForBestFit = resizeTextForBestFit, resizeTextMinSize = resizeTextMinSize, resizeTextMaxSize = resizeTextMaxSize,
                horizontalOverflow = horizontalOverflow, verticalOverflow = verticalOverflow
            };
        }

        // The unwrapped width of the longest line, and the height of the text wrapped at the rectangle's width.
        public virtual float preferredWidth { get { return new TextGenerator().GetPreferredWidth(text, GetGenerationSettings(Vector2.zero)); } }
        public virtual float preferredHeight { get { return new TextGenerator().GetPreferredHeight(text, GetGenerationSettings(new Vector2(rectTransform.rect.width, 0f))); } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

        float m_FillAmount = 1f;
        Sprite m_OverrideSprite;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; } set { m_OverrideSprite = value; } }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public int fillOrigin { get; set; }
        public bool preserveAspect { get; set; }

        // The rectangle takes the sprite's size in pixels.
        public override void SetNativeSize()
        {
            Sprite s = overrideSprite;
            if (s == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Mask : UIBehaviour { }

    public class RectMask2D : UIBehaviour { }
}
