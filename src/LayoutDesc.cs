/*
 * Carries a prefab, an id list, a constraint count, a cell size and spacing for laying out cells.
 */
using System.Collections.Generic;
using UnityEngine;

public class LayoutDesc
{
    public GameObject Prefab;
    public List<uint> Ids;
    public int ConstraintCount;
    public Vector2 CellSize;
    public Vector2 Spacing;
}
