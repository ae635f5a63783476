/*
 * Rebuilds a vertical stack of prefab copies on each FillCells call. The old cells are disposed
 * and destroyed first. The new ones are placed one prefab height plus spacing apart, and the
 * content is resized to hold them all. Only copies carrying an IScrollRectExCallBack are bound and
 * kept in Cells.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A vertical list of cells made from one prefab under the ScrollRect's content. FillCells makes
/// one cell per index and binds each with ScrollCellIndex; Cells runs from the top cell (head) to
/// the bottom one (tail).
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class ScrollRectEx : MonoBehaviour
{
    public class CellList
    {
        private readonly List<IScrollRectExCallBack> cells = new List<IScrollRectExCallBack>();

        public int Count { get { return cells.Count; } }
        public IScrollRectExCallBack GetHead() { return cells.Count > 0 ? cells[0] : null; }
        public IScrollRectExCallBack GetTail() { return cells.Count > 0 ? cells[cells.Count - 1] : null; }
        public void Add(IScrollRectExCallBack cell) { cells.Add(cell); }
        public void Clear() { cells.Clear(); }
        /// <summary>
        /// Returns the live list rather than a copy, so changes made through it change this
        /// CellList.
        /// </summary>
        public List<IScrollRectExCallBack> All { get { return cells; } }
    }

    [SerializeField]
    public GameObject cellPrefab;
    [SerializeField]
    public float spacing;

    private ScrollRect scrollRect;
    public CellList Cells = new CellList();

    public Transform CellParent
    {
        get
        {
            if (scrollRect == null)
                scrollRect = GetComponent<ScrollRect>();
            return scrollRect.content != null ? scrollRect.content : transform;
        }
    }

    public void FillCells(int count)
    {
        foreach (var cell in Cells.All)
        {
            cell.OnPoolDispose();
            Destroy(cell.transform.gameObject);
        }
        Cells.Clear();
        if (cellPrefab == null)
            return;
        float height = (cellPrefab.transform as RectTransform).sizeDelta.y;
        for (int i = 0; i < count; i++)
        {
            GameObject go = Instantiate(cellPrefab, CellParent, false);
            go.SetActive(true);
            var rect = go.transform as RectTransform;
            // Cells step downward from the top: with height 100 and spacing 10, cell 2 sits at y =
            // -220, while x keeps the prefab's own value.
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, -i * (height + spacing));
            var cell = go.GetComponent<IScrollRectExCallBack>();
            // Copies without the callback component stay positioned in the content but are not
            // added to Cells, so later FillCells calls neither dispose nor destroy them.
            if (cell == null)
                continue;
            cell.ScrollCellIndex(i);
            Cells.Add(cell);
        }
        var content = CellParent as RectTransform;
        if (content != null)
            content.sizeDelta = new Vector2(content.sizeDelta.x, count * (height + spacing));
    }
}
