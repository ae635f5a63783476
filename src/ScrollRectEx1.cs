using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scroll view of groups of cells laid out from top to bottom: each LayoutDesc is a grid of its
/// prefab, ConstraintCount cells a row, one cell per id, bound with ScrollCellIndex(id).
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class ScrollRectEx1 : MonoBehaviour
{
    private ScrollRect _scrollRect;
    private readonly List<CellsDesc> groups = new List<CellsDesc>();

    public ScrollRect scrollRect
    {
        get
        {
            if (_scrollRect == null)
                _scrollRect = GetComponent<ScrollRect>();
            return _scrollRect;
        }
    }

    public void FillCells(List<LayoutDesc> descriptions)
    {
        Clear();
        Transform parent = scrollRect.content != null ? scrollRect.content : transform;
        float top = 0f;
        foreach (var layout in descriptions)
        {
            var desc = new CellsDesc
            {
                Ids = new List<uint>(layout.Ids),
                ArchoredPoss = new List<Vector2>(),
                CallBack1s = new List<IScrollRectExCallBack1>(),
                LayoutDesc = layout,
            };
            int columns = Mathf.Max(1, layout.ConstraintCount);
            for (int i = 0; i < desc.Ids.Count; i++)
            {
                int row = i / columns;
                int column = i % columns;
                var pos = new Vector2(column * (layout.CellSize.x + layout.Spacing.x), -top - row * (layout.CellSize.y + layout.Spacing.y));
                desc.ArchoredPoss.Add(pos);
                GameObject go = Instantiate(layout.Prefab, parent, false);
                go.SetActive(true);
                (go.transform as RectTransform).anchoredPosition = pos;
                var cell = go.GetComponent<IScrollRectExCallBack1>();
                if (cell == null)
                    continue;
                cell.prefab = layout.Prefab;
                cell.ScrollCellIndex((int)desc.Ids[i]);
                desc.CallBack1s.Add(cell);
            }
            int rows = (desc.Ids.Count + columns - 1) / columns;
            top += rows * (layout.CellSize.y + layout.Spacing.y);
            groups.Add(desc);
        }
        var content = parent as RectTransform;
        if (content != null)
            content.sizeDelta = new Vector2(content.sizeDelta.x, top);
    }

    /// <summary>
    /// The cell bound to this id, or null. The ids are the layout's own, as header cells do not tell theirs.
    /// </summary>
    public IScrollRectExCallBack1 GetCell(int id)
    {
        foreach (var desc in groups)
            for (int i = 0; i < desc.CallBack1s.Count; i++)
                if (desc.Ids[i] == id)
                    return desc.CallBack1s[i];
        return null;
    }

    /// <summary>
    /// Binds every cell again to its index, so it shows the current data.
    /// </summary>
    public void RefreshCells()
    {
        foreach (var desc in groups)
            for (int i = 0; i < desc.CallBack1s.Count; i++)
                desc.CallBack1s[i].ScrollCellIndex((int)desc.Ids[i]);
    }

    private void Clear()
    {
        foreach (var desc in groups)
            foreach (var cell in desc.CallBack1s)
            {
                cell.OnPoolDispose();
                Destroy(cell.transform.gameObject);
            }
        groups.Clear();
    }
}
