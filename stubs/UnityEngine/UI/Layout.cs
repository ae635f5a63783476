// Stand-in for UnityEngine.UI layout: layout groups, ContentSizeFitter and LayoutRebuilder. A horizontal group places its
// active children left to right (as with no child size control), and a ContentSizeFitter set to PreferredSize widens it
// to fit them, at each canvas update; other layouts keep the positions the code set.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }

        // The engine would place the children here; this stand-in keeps the positions they have.
        public virtual void SetLayoutVertical() { }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        // Each active child from the left edge on, its top at the top padding, spacing between; the width they take.
        internal float Place()
        {
            var rt = (RectTransform)transform;
            float x = 0f;
            int placed = 0;
            foreach (Transform t in transform)
            {
                var c = t as RectTransform;
                if (c == null || !c.gameObject.activeSelf) continue;
                if (placed++ > 0) x += spacing;
                c.anchorMin = c.anchorMax = new Vector2(0f, 1f);
                Rect r = c.rect;
                c.anchoredPosition = new Vector2(x + r.width * c.pivot.x, -padding.top - r.height * (1f - c.pivot.y));
                x += r.width;
            }
            return x;
        }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField] Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] Vector2 m_Spacing = Vector2.zero;
        [SerializeField] int m_ConstraintCount = 2;

        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, PreferredSize = 2 }

        [SerializeField] FitMode m_HorizontalFit = FitMode.Unconstrained;

        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }

        // The engine would resize the rect to its content here; sizes stay as set.
        public virtual void SetLayoutVertical() { }
    }

    public static class LayoutRebuilder
    {
        // Layout is not rebuilt in this stand-in: positions and sizes stay as the code set them.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}
