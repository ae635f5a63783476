/*
 * Scroll cell contract: take and report a cell index, and handle pool disposal.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IScrollRectExCallBack
{
    void ScrollCellIndex(int idx);
    int GetCellIndex();
    void OnPoolDispose();
    Transform transform { get; }
}
