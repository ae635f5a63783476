// Stand-in for UnityEngine.UI.ScrollRect: content moved by drags and normalized positions, with velocity, inertia and onValueChanged.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Implements only the three drag handlers, so a scroll wheel does not move this content,
    /// unlike Unity's ScrollRect, which also handles scroll events; there are also no scrollbars
    /// and no inertia switch.
    /// </summary>
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        /// <summary>
        /// Fixed at Unity's default elasticity and deceleration rate; in Unity both are settable
        /// properties and inertia can be turned off, which this stub does not allow.
        /// </summary>
        const float Elasticity = 0.1f, DecelerationRate = 0.135f;

        Vector2 m_Velocity, m_PointerStart, m_ContentStart, m_PrevPosition;
        bool m_Dragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }

        public float horizontalNormalizedPosition { get { return GetNormalizedPosition(0); } set { SetNormalizedPosition(value, 0); } }
        public float verticalNormalizedPosition { get { return GetNormalizedPosition(1); } set { SetNormalizedPosition(value, 1); } }

        static float Axis(Vector2 v, int axis) { return axis == 0 ? v.x : v.y; }

        // Content bounds (min, max) in the view's local space.
        void ContentBounds(out Vector2 min, out Vector2 max)
        {
            var r = m_Content.rect;
            Vector2 a = viewRect.InverseTransformPoint(m_Content.TransformPoint(new Vector3(r.xMin, r.yMin, 0f)));
            Vector2 b = viewRect.InverseTransformPoint(m_Content.TransformPoint(new Vector3(r.xMax, r.yMax, 0f)));
            min = Vector2.Min(a, b);
            max = Vector2.Max(a, b);
        }

        float GetNormalizedPosition(int axis)
        {
            if (m_Content == null) return 0f;
            Vector2 cMin, cMax;
            ContentBounds(out cMin, out cMax);
            var view = viewRect.rect;
            float vMin = Axis(view.min, axis), cLo = Axis(cMin, axis);
            float hidden = Axis(cMax - cMin, axis) - Axis(view.size, axis);
            if (hidden <= 0f) return vMin > cLo ? 1f : 0f;
            return (vMin - cLo) / hidden;
        }

        void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null) return;
            Vector2 cMin, cMax;
            ContentBounds(out cMin, out cMax);
            var view = viewRect.rect;
            float hidden = Axis(cMax - cMin, axis) - Axis(view.size, axis);
            float shift = Axis(view.min, axis) - value * hidden - Axis(cMin, axis);
            if (Mathf.Abs(shift) <= 0.01f) return;
            var p = m_Content.anchoredPosition;
            if (axis == 0) { p.x += shift; m_Velocity.x = 0f; } else { p.y += shift; m_Velocity.y = 0f; }
            m_Content.anchoredPosition = p;
        }

        // How far the content must move to sit inside the view (zero if Unrestricted or already inside).
        Vector2 CalculateOffset(Vector2 delta)
        {
            var offset = Vector2.zero;
            if (m_MovementType == MovementType.Unrestricted) return offset;
            Vector2 cMin, cMax;
            ContentBounds(out cMin, out cMax);
            cMin += delta;
            cMax += delta;
            var view = viewRect.rect;
            if (m_Horizontal) offset.x = AxisOffset(cMin.x, cMax.x, view.xMin, view.xMax);
            if (m_Vertical) offset.y = AxisOffset(cMin.y, cMax.y, view.yMin, view.yMax);
            return offset;
        }

        static float AxisOffset(float cMin, float cMax, float vMin, float vMax)
        {
            // Content smaller than the view is always pulled to the view's left or lower edge
            // here; Unity instead places such content by its pivot, so content pivoted at the top
            // stays at the top there.
            if (cMax - cMin < vMax - vMin) return vMin - cMin;
            if (cMin > vMin) return vMin - cMin;
            if (cMax < vMax) return vMax - cMax;
            return 0f;
        }

        static float RubberDelta(float overStretching, float viewSize)
        {
            return (1 - 1 / (Mathf.Abs(overStretching) * 0.55f / viewSize + 1)) * viewSize * Mathf.Sign(overStretching);
        }

        void SetContentAnchoredPosition(Vector2 position)
        {
            var old = m_Content.anchoredPosition;
            if (!m_Horizontal) position.x = old.x;
            if (!m_Vertical) position.y = old.y;
            if (position != old) m_Content.anchoredPosition = position;
        }

        Camera EventCamera()
        {
            var canvas = GetComponentInParent<Canvas>();
            return canvas == null ? null : canvas.rootCanvas.worldCamera;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            m_PointerStart = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, EventCamera(), out m_PointerStart);
            m_ContentStart = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            Vector2 local;
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, EventCamera(), out local)) return;
            var position = m_ContentStart + (local - m_PointerStart);
            var offset = CalculateOffset(position - m_Content.anchoredPosition);
            position += offset;
            if (m_MovementType == MovementType.Elastic)
            {
                var size = viewRect.rect.size;
                if (offset.x != 0) position.x -= RubberDelta(offset.x, size.x);
                if (offset.y != 0) position.y -= RubberDelta(offset.y, size.y);
            }
            SetContentAnchoredPosition(position);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) m_Dragging = false;
        }

        // After a drag: elastic return into the view and inertia; velocity follows the content; onValueChanged on a move.
        protected virtual void LateUpdate()
        {
            if (m_Content == null) return;
            float dt = Time.unscaledDeltaTime;
            var offset = CalculateOffset(Vector2.zero);
            if (!m_Dragging && (offset != Vector2.zero || m_Velocity != Vector2.zero))
            {
                var position = m_Content.anchoredPosition;
                position.x = Settle(position.x, offset.x, ref m_Velocity.x, dt);
                position.y = Settle(position.y, offset.y, ref m_Velocity.y, dt);
                if (m_MovementType == MovementType.Clamped)
                    position += CalculateOffset(position - m_Content.anchoredPosition);
                SetContentAnchoredPosition(position);
            }
            if (m_Dragging && dt > 0f)
                m_Velocity = Vector2.Lerp(m_Velocity, (m_Content.anchoredPosition - m_PrevPosition) / dt, dt * 10);
            if (m_Content.anchoredPosition != m_PrevPosition)
            {
                m_PrevPosition = m_Content.anchoredPosition;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }

        float Settle(float position, float offset, ref float speed, float dt)
        {
            bool elastic = m_MovementType == MovementType.Elastic && offset != 0;
            if (!elastic) speed *= Mathf.Pow(DecelerationRate, dt);
            float p = elastic ? Mathf.SmoothDamp(position, position + offset, ref speed, Elasticity, Mathf.Infinity, dt) : position + speed * dt;
            if (Mathf.Abs(speed) < 1) speed = 0;
            return p;
        }
    }
}
