// Stand-in for UnityEngine.UI's layout and canvas components (layout groups, ContentSizeFitter, AspectRatioFitter,
// CanvasScaler, GraphicRaycaster) and the mesh effects (VertexHelper, BaseMeshEffect, Shadow, Outline). They keep what
// the code sets; as in Unity, a size fitter takes the preferred or min size its layout parts give, an aspect fitter
// sizes its rectangle and the scaler sets the canvas's scale for the screen. Nothing is drawn, so the raycaster hits
// nothing and the layout groups do not move their children.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// LayoutSize.Get is where sizes meet: a size fitter asks it about its own rectangle, and for a
    /// layout group it asks each active child in turn, so nested groups add up from the bottom. The
    /// aspect fitter resizes when its mode or ratio is set or it is enabled. A graphic hands its
    /// vertex stream to its mesh effects when it is rebuilt.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();

        protected List<RectTransform> rectChildren
        {
            get
            {
                var list = new List<RectTransform>();
                foreach (Transform t in transform)
                    if (t is RectTransform rt && t.gameObject.activeInHierarchy) list.Add(rt);
                return list;
            }
        }

        // The group's min (preferred false) or preferred size along an axis (0 across, 1 down).
        internal abstract float Size(int axis, bool preferred);
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
        public bool childControlWidth { get; set; } = true;
        public bool childControlHeight { get; set; } = true;

        // Along its own axis the children's sizes and the spacing add up; across it the largest child counts. A child
        // whose size the group does not control counts with its own size.
        internal float Size(int axis, bool preferred, bool alongGroup)
        {
            RectOffset p = padding;
            float total = axis == 0 ? p.horizontal : p.vertical, sum = 0f, max = 0f;
            List<RectTransform> children = rectChildren;
            foreach (RectTransform child in children)
            {
                bool control = axis == 0 ? childControlWidth : childControlHeight;
                float size = control ? LayoutSize.Get(child, axis, preferred) : (axis == 0 ? child.sizeDelta.x : child.sizeDelta.y);
                sum += size;
                max = Mathf.Max(max, size);
            }
            if (!alongGroup) return total + max;
            return total + sum + (children.Count > 1 ? spacing * (children.Count - 1) : 0f);
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override float Size(int axis, bool preferred) { return Size(axis, preferred, axis == 0); }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override float Size(int axis, bool preferred) { return Size(axis, preferred, axis == 1); }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }
        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        public Vector2 spacing { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;

        // As Unity counts them: the columns a constraint asks for (or the square root of the cells when free), and
        // the rows that the columns fitting in the group's width leave.
        internal override float Size(int axis, bool preferred)
        {
            int n = rectChildren.Count, count;
            if (axis == 0)
            {
                if (constraint == Constraint.FixedColumnCount) count = constraintCount;
                else if (constraint == Constraint.FixedRowCount) count = Mathf.CeilToInt(n / (float)constraintCount - 0.001f);
                else count = preferred ? Mathf.CeilToInt(Mathf.Sqrt(n)) : 1;
                return padding.horizontal + (cellSize.x + spacing.x) * count - spacing.x;
            }
            if (constraint == Constraint.FixedColumnCount) count = Mathf.CeilToInt(n / (float)constraintCount - 0.001f);
            else if (constraint == Constraint.FixedRowCount) count = constraintCount;
            else
            {
                float width = ((RectTransform)transform).rect.width;
                int columns = Mathf.Max(1, Mathf.FloorToInt((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
                count = Mathf.CeilToInt(n / (float)columns);
            }
            return padding.vertical + (cellSize.y + spacing.y) * count - spacing.y;
        }
    }

    // The layout sizes of a rectangle, the largest its enabled layout parts give: a text's preferred size, an image's
    // sprite size, a layout group's from its children; min sizes are 0 but for groups.
    internal static class LayoutSize
    {
        internal static float Get(RectTransform rt, int axis, bool preferred)
        {
            float size = 0f;
            foreach (Component c in rt.GetComponents<Component>())
            {
                if (c is Behaviour b && !b.enabled) continue;
                if (c is LayoutGroup g) size = Mathf.Max(size, g.Size(axis, preferred));
                else if (!preferred) continue;
                else if (c is Text t) size = Mathf.Max(size, axis == 0 ? t.preferredWidth : t.preferredHeight);
                else if (c is Image i && i.overrideSprite != null) size = Mathf.Max(size, axis == 0 ? i.overrideSprite.rect.width : i.overrideSprite.rect.height);
            }
            return size;
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }
        public FitMode horizontalFit { get; set; }
        public FitMode verticalFit { get; set; }

        void Fit(int axis, FitMode fit)
        {
            if (fit == FitMode.Unconstrained) return;
            RectTransform rt = (RectTransform)transform;
            rt.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, LayoutSize.Get(rt, axis, fit == FitMode.PreferredSize));
        }
        public virtual void SetLayoutHorizontal() { Fit(0, horizontalFit); }
        public virtual void SetLayoutVertical() { Fit(1, verticalFit); }
    }

    [RequireComponent(typeof(RectTransform))]
    public class AspectRatioFitter : UIBehaviour
    {
        public enum AspectMode { None = 0, WidthControlsHeight = 1, HeightControlsWidth = 2, FitInParent = 3, EnvelopeParent = 4 }
        AspectMode m_AspectMode;
        float m_AspectRatio = 1f;
        public AspectMode aspectMode { get { return m_AspectMode; } set { m_AspectMode = value; UpdateRect(); } }
        public float aspectRatio { get { return m_AspectRatio; } set { m_AspectRatio = value; UpdateRect(); } }

        protected override void OnEnable() { base.OnEnable(); UpdateRect(); }

        void UpdateRect()
        {
            if (!IsActive()) return;
            RectTransform rt = (RectTransform)transform;
            switch (m_AspectMode)
            {
                case AspectMode.HeightControlsWidth: rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rt.rect.height * m_AspectRatio); break;
                case AspectMode.WidthControlsHeight: rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rt.rect.width / m_AspectRatio); break;
                case AspectMode.FitInParent:
                case AspectMode.EnvelopeParent:
                    // Without a parent rectangle, Unity's fitter takes a parent size of zero; this
                    // stub takes the screen size instead.
                    Vector2 parent = rt.parent is RectTransform p ? p.rect.size : new Vector2(Screen.width, Screen.height);
                    rt.anchorMin = Vector2.zero;
                    rt.anchorMax = new Vector2(1f, 1f);
                    rt.anchoredPosition = Vector2.zero;
                    Vector2 sizeDelta = Vector2.zero;
                    if ((parent.y * m_AspectRatio < parent.x) ^ (m_AspectMode == AspectMode.FitInParent)) sizeDelta.y = parent.x / m_AspectRatio - parent.y;
                    else sizeDelta.x = parent.y * m_AspectRatio - parent.x;
                    rt.sizeDelta = sizeDelta;
                    break;
            }
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
        public ScaleMode uiScaleMode { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }

        // The canvas's scale for the current screen, set on the canvas each frame as Unity's scaler does.
        protected virtual void Update()
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null || canvas.renderMode == RenderMode.WorldSpace) return;
            float scale = scaleFactor;
            // ConstantPhysicalSize keeps scaleFactor here, just as ConstantPixelSize does, whereas
            // Unity works the scale out from the screen's DPI.
            if (uiScaleMode == ScaleMode.ScaleWithScreenSize)
            {
                float w = Screen.width / referenceResolution.x, h = Screen.height / referenceResolution.y;
                switch (screenMatchMode)
                {
                    case ScreenMatchMode.Expand: scale = Mathf.Min(w, h); break;
                    case ScreenMatchMode.Shrink: scale = Mathf.Max(w, h); break;
                    default: scale = Mathf.Pow(2f, Mathf.Lerp(System.MathF.Log2(w), System.MathF.Log2(h), matchWidthOrHeight)); break;
                }
            }
            canvas.scaleFactor = scale;
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }

    public sealed class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();
        public int currentVertCount { get { return m_Verts.Count; } }
        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { m_Verts.Add(new UIVertex { position = position, color = color, uv0 = uv0 }); }
        public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }
        public void AddUIVertexStream(List<UIVertex> verts, List<int> indices) { m_Verts.AddRange(verts); m_Indices.AddRange(indices); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            int start = m_Verts.Count;
            m_Verts.AddRange(verts);
            for (int i = 0; i < verts.Count; i++) m_Indices.Add(start + i);
        }
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_Indices) stream.Add(m_Verts[i]);
        }
        /// <summary>
        /// Unity's FillMesh throws at 65000 vertices or more; this stub sets no limit.
        /// </summary>
        public void FillMesh(Mesh mesh)
        {
            mesh.Clear();
            mesh.vertices = m_Verts.ConvertAll(v => v.position).ToArray();
            mesh.colors = m_Verts.ConvertAll(v => (Color)v.color).ToArray();
            mesh.uv = m_Verts.ConvertAll(v => v.uv0).ToArray();
            mesh.triangles = m_Indices.ToArray();
        }
    }

    [ExecuteInEditMode]
    public abstract class BaseMeshEffect : UIBehaviour
    {
        // The graphic beside it takes the effect at the next rebuild.
        protected override void OnEnable()
        {
            // Unity's effect also marks the graphic dirty on disable, so the effect is dropped at
            // the next rebuild. This stub has no OnDisable, so the last mesh keeps the effect
            // until something else marks the graphic dirty.
            Graphic graphic = GetComponent<Graphic>();
            if (graphic != null) graphic.SetVerticesDirty();
        }
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
        public bool useGraphicAlpha { get; set; } = true;

        // Adds a copy of the vertices from start to end, moved by (x, y) and in the effect colour, in front of them.
        protected void ApplyShadow(List<UIVertex> verts, int start, int end, float x, float y)
        {
            for (int i = start; i < end; ++i)
            {
                UIVertex vt = verts[i];
                verts.Add(vt);
                Vector3 v = vt.position;
                v.x += x;
                v.y += y;
                vt.position = v;
                Color32 c = effectColor;
                if (useGraphicAlpha) c.a = (byte)(c.a * verts[i].color.a / 255);
                vt.color = c;
                verts[i] = vt;
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var output = new List<UIVertex>();
            vh.GetUIVertexStream(output);
            ApplyShadow(output, 0, output.Count, effectDistance.x, effectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(output);
        }
    }

    public class Outline : Shadow
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            int count = verts.Count;
            ApplyShadow(verts, 0, count, effectDistance.x, effectDistance.y);
            ApplyShadow(verts, count, verts.Count, effectDistance.x, -effectDistance.y);
            ApplyShadow(verts, count * 2, verts.Count, -effectDistance.x, effectDistance.y);
            ApplyShadow(verts, count * 3, verts.Count, -effectDistance.x, -effectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
