using System.Collections.Generic;
using PK2;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Section of the appearance tab for one base-look part: its name and a grid with a tile for each
/// look of that part the player can wear. Tiles come from the BaseAppearancePrefab pool.
/// </summary>
public class VC_SamePartAppearanceShow : MonoBehaviour
{
    public Part part { get; private set; }

    private readonly List<VC_BaseAppearance> tiles = new List<VC_BaseAppearance>();

    public void SetParams(Part part, List<BaseAppearance> appearances)
    {
        this.part = part;
        transform.FindChildRecursive("PartNameText").GetComponent<Text>().text = BaseAppearancePartHelper.GetPartName(part);
        Transform grid = GetComponentInChildren<GridLayoutGroup>(true).transform;
        for (int i = 0; i < tiles.Count; i++)
        {
            Singleton<PK2.ObjectPool>.Instance.Release(PoolType.BaseAppearancePrefab, tiles[i].gameObject);
        }
        tiles.Clear();
        for (int i = 0; i < appearances.Count; i++)
        {
            var tile = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.BaseAppearancePrefab).GetComponent<VC_BaseAppearance>();
            tile.transform.SetParent(grid, false);
            tiles.Add(tile);
            tile.SetParams(appearances[i].BaseAppearanceId, tiles);
        }
    }

    /// <summary>The look was put on: every tile of the part moves its highlight to it.</summary>
    public void ReplaceAppearance(uint baseAppearanceId)
    {
        var tile = tiles.Find(o => o.id == baseAppearanceId);
        if (tile != null)
        {
            tile.Replaced(true);
        }
    }
}
