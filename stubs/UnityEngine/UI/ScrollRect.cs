// Stand-in for UnityEngine.UI.ScrollRect: the content is moved in the viewport's space as Unity does it (drags,
// normalized positions, inertia, clamping), and onValueChanged fires in LateUpdate when the content has moved.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A drag stores where the pointer and the content started. LateUpdate then tracks velocity
    /// while dragging; once the drag is released, it pulls the content back into the view or lets
    /// inertia carry it. Unlike Unity's, it takes no scroll-wheel events and drives no scrollbars.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public bool inertia { get; set; } = true;
        public float decelerationRate { get; set; } = 0.135f;
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        bool m_Dragging;
        Vector2 m_PointerStart, m_ContentStart, m_PrevPosition;
        bool m_HasPrev;

        protected RectTransform viewRect { get { return viewport != null ? viewport : (RectTransform)transform; } }

        static float Axis(Vector2 v, int axis) { return axis == 0 ? v.x : v.y; }
        static Vector2 WithAxis(Vector2 v, int axis, float value) { if (axis == 0) v.x = value; else v.y = value; return v; }

        // The content's and the view's rectangles in the viewport's space, as min and max corners.
        void Bounds(out Vector2 cMin, out Vector2 cMax, out Vector2 vMin, out Vector2 vMax)
        {
            Vector3[] corners = new Vector3[4];
            content.GetWorldCorners(corners);
            cMin = new Vector2(float.MaxValue, float.MaxValue);
            cMax = new Vector2(float.MinValue, float.MinValue);
            foreach (Vector3 c in corners)
            {
                Vector3 p = viewRect.InverseTransformPoint(c);
                cMin = new Vector2(Mathf.Min(cMin.x, p.x), Mathf.Min(cMin.y, p.y));
                cMax = new Vector2(Mathf.Max(cMax.x, p.x), Mathf.Max(cMax.y, p.y));
            }
            Rect view = viewRect.rect;
            vMin = new Vector2(view.xMin, view.yMin);
            vMax = new Vector2(view.xMax, view.yMax);
        }

        float GetNormalized(int axis)
        {
            if (content == null) return 0f;
            Bounds(out Vector2 cMin, out Vector2 cMax, out Vector2 vMin, out Vector2 vMax);
            float contentSize = Axis(cMax - cMin, axis), viewSize = Axis(vMax - vMin, axis);
            if (contentSize <= viewSize || Mathf.Approximately(contentSize, viewSize)) return Axis(vMin, axis) > Axis(cMin, axis) ? 1f : 0f;
            return (Axis(vMin, axis) - Axis(cMin, axis)) / (contentSize - viewSize);
        }

        void SetNormalized(float value, int axis)
        {
            if (content == null) return;
            Bounds(out Vector2 cMin, out Vector2 cMax, out Vector2 vMin, out Vector2 vMax);
            float hidden = Axis(cMax - cMin, axis) - Axis(vMax - vMin, axis);
            float contentMinTarget = Axis(vMin, axis) - value * hidden;
            Vector2 pos = content.anchoredPosition;
            float newPos = Axis(pos, axis) + contentMinTarget - Axis(cMin, axis);
            if (Mathf.Abs(Axis(pos, axis) - newPos) > 0.01f)
            {
                content.anchoredPosition = WithAxis(pos, axis, newPos);
                velocity = WithAxis(velocity, axis, 0f);
            }
        }

        public float horizontalNormalizedPosition { get { return GetNormalized(0); } set { SetNormalized(value, 0); } }
        public float verticalNormalizedPosition { get { return GetNormalized(1); } set { SetNormalized(value, 1); } }
        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); }
        }

        public void StopMovement() { velocity = Vector2.zero; }

        // How far the content, moved by delta, must go to lie against the view (a smaller content keeps to the side its
        // pivot names), on the allowed axes.
        Vector2 CalculateOffset(Vector2 delta)
        {
            Vector2 offset = Vector2.zero;
            if (movementType == MovementType.Unrestricted || content == null) return offset;
            Bounds(out Vector2 cMin, out Vector2 cMax, out Vector2 vMin, out Vector2 vMax);
            for (int axis = 0; axis < 2; axis++)
            {
                if (axis == 0 ? !horizontal : !vertical) continue;
                float min = Axis(cMin + delta, axis), max = Axis(cMax + delta, axis);
                float extra = Axis(vMax - vMin, axis) - (max - min);
                if (extra > 0f)
                {
                    float pivot = Axis(content.pivot, axis);
                    min -= extra * pivot;
                    max += extra * (1f - pivot);
                }
                if (min > Axis(vMin, axis)) offset = WithAxis(offset, axis, Axis(vMin, axis) - min);
                else if (max < Axis(vMax, axis)) offset = WithAxis(offset, axis, Axis(vMax, axis) - max);
            }
            return offset;
        }

        void SetContentPosition(Vector2 position)
        {
            if (!horizontal) position.x = content.anchoredPosition.x;
            if (!vertical) position.y = content.anchoredPosition.y;
            content.anchoredPosition = position;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || content == null) return;
            m_PointerStart = eventData.position;
            m_ContentStart = content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || content == null) return;
            // The pointer's movement in screen pixels is used as it is, while Unity first converts
            // the pointer into the viewport's local space, so the two differ on a scaled or
            // rotated canvas.
            Vector2 position = m_ContentStart + (eventData.position - m_PointerStart);
            Vector2 offset = CalculateOffset(position - content.anchoredPosition);
            if (movementType == MovementType.Clamped) position += offset;
            SetContentPosition(position);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Dragging = false;
        }

        protected virtual void LateUpdate()
        {
            if (content == null) return;
            float dt = Time.unscaledDeltaTime;
            Vector2 position = content.anchoredPosition;
            if (!m_Dragging && dt > 0f)
            {
                Vector2 offset = CalculateOffset(Vector2.zero);
                Vector2 v = velocity;
                // Elastic content snaps back in one frame here, as Clamped does; Unity eases it
                // back with SmoothDamp over its elasticity time and also damps an Elastic drag
                // past the edge.
                if (offset != Vector2.zero) { position += offset; v = Vector2.zero; }
                else if (inertia)
                {
                    position += v * dt;
                    v *= Mathf.Pow(decelerationRate, dt);
                    if (v.magnitude < 1f) v = Vector2.zero;
                }
                else v = Vector2.zero;
                velocity = v;
                if (position != content.anchoredPosition) SetContentPosition(position);
            }
            else if (m_Dragging && inertia && dt > 0f && m_HasPrev)
            {
                Vector2 now = (content.anchoredPosition - m_PrevPosition) / dt;
                velocity += (now - velocity) * Mathf.Clamp01(dt * 10f);
            }

            // Only a change of the content's position fires the event; Unity also fires it when
            // the content's or the view's bounds change.
            if (!m_HasPrev || content.anchoredPosition != m_PrevPosition)
            {
                if (m_HasPrev) onValueChanged.Invoke(normalizedPosition);
                m_PrevPosition = content.anchoredPosition;
                m_HasPrev = true;
            }
        }

        protected override void OnDisable()
        {
            m_Dragging = false;
            velocity = Vector2.zero;
            base.OnDisable();
        }
    }
}
