/*
 * Holds lists of cell ids, ArchoredPoss vectors and IScrollRectExCallBack1 callbacks together with
 * one LayoutDesc.
 */
using System.Collections.Generic;
using UnityEngine;

public class CellsDesc
{
    
    public List<uint> Ids;
    public List<Vector2> ArchoredPoss;
    public List<IScrollRectExCallBack1> CallBack1s;
    public LayoutDesc LayoutDesc;

}
