/*
 * Stacks the active children of a RectTransform parent from top to bottom. Each child is anchored
 * to the top edge, stretched horizontally, given a top-left pivot and placed at minus the running
 * height, and the parent's height is then set to the total. SetParent measures children by
 * sizeDelta.y, while EasyLayout measures each one through GetHeightWithChildHaveGrid, which also
 * sizes a nested grid.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Helper
{
    public static class EasyLayoutHelper    {

        /// <summary>
        /// set parent and  recalculate parent's size by childrens
        /// </summary>
        /// <param name="t"></param>
        /// <param name="parent"></param>
        public static void SetParent(this Transform t, Transform parent)
        {            
            // Because Transform has an instance method SetParent(Transform), calling
            // t.SetParent(parent) resolves to Unity's method; this one runs only when called as
            // EasyLayoutHelper.SetParent(t, parent).
            t.SetParent(parent, false);

            float height = 0;
            for (int i = 0; i < parent.childCount; i++)
            {
                // Inactive children take no space and keep their old position and anchors.
                if(!parent.GetChild(i).gameObject.activeSelf)
                {
                    continue;
                }

                RectTransform childTf = parent.GetChild(i) as RectTransform;

                //set anchor to stretch x-axis and upperleft corner
                childTf.anchorMin = new Vector2(0, 1);
                childTf.anchorMax = new Vector2(1, 1);
                //set pivot to upperleft corner
                childTf.pivot = new Vector2(0, 1);

                // The x position is kept; y is minus the summed heights of the active children
                // above.
                childTf.anchoredPosition = new Vector2(childTf.anchoredPosition.x, -height);

                // With both anchors on the top edge, sizeDelta.y equals the child's height.
                height += childTf.sizeDelta.y;
            }
            (parent as RectTransform).sizeDelta = new Vector2((parent as RectTransform).sizeDelta.x, height);
        }

        /// <summary>
        /// recalculate parent's size by childrens
        /// </summary>
        /// <param name="parent"></param>
        public static void EasyLayout(this Transform parent)
        {
            float height = 0;
            for (int i = 0; i < parent.childCount; i++)
            {
                if (!parent.GetChild(i).gameObject.activeSelf)
                {
                    continue;
                }

                RectTransform childTf = parent.GetChild(i) as RectTransform;

                //set anchor to stretch x-axis and upperleft corner
                childTf.anchorMin = new Vector2(0, 1);
                childTf.anchorMax = new Vector2(1, 1);
                //set pivot to upperleft corner
                childTf.pivot = new Vector2(0, 1);

                childTf.anchoredPosition = new Vector2(childTf.anchoredPosition.x, -height);

                height += GetHeightWithChildHaveGrid((childTf as Transform));
            }
            (parent as RectTransform).sizeDelta = new Vector2((parent as RectTransform).sizeDelta.x, height);
        }

        /// <summary>
        /// Sums the rect heights of t's children up to the first one holding a GridLayoutGroup,
        /// then adds that grid's computed height and resizes the grid to match.
        /// </summary>
        public static float GetHeightWithChildHaveGrid(this Transform t)
        {
            float height = 0;
            GridLayoutGroup grid = null;
            for (int i = 0; i < t.childCount; i++)
            {
                grid = t.GetChild(i).GetComponent<GridLayoutGroup>();
                if (grid != null)
                    break;

                height += (t.GetChild(i) as RectTransform).rect.height;
            }
            // An empty grid returns t's own stored height instead of the running sum.
            if (grid.transform.childCount == 0)
                return (t as RectTransform).sizeDelta.y;

            // Rows are childCount divided by constraintCount, rounded up, and inactive cells count
            // too; 7 cells with constraintCount 3 make 3 rows.
            int rowCount = grid.transform.childCount / grid.constraintCount;
            rowCount += grid.transform.childCount % grid.constraintCount == 0 ? 0 : 1;
            // For example, 3 rows 100 high with spacing 10 and padding 5 top and bottom give 300 +
            // 10 + 20 = 330.
            float totalHeight = (rowCount) * grid.cellSize.y + grid.padding.bottom + grid.padding.top + grid.spacing.y * (rowCount - 1);

            //resize gridGroup
            (grid.transform as RectTransform).sizeDelta = new Vector2((grid.transform as RectTransform).sizeDelta.x, totalHeight);
            return totalHeight + height;
        }
    }

    
}
