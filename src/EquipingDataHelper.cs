/*
 * Returns the first equipped entry whose equipment, looked up by id through EquipManager, occupies
 * the given part, or the type's default when none does.
 */
using System.Collections.Generic;
using UnityEngine;
using Pk2Proto;

public static class EquipingDataHelper
{
    public static EquipingData GetEquipingData(this List<EquipingData> e, Part part)
    {
        for (int i = 0; i < e.Count; ++i)
        {
            uint eid = e[i].id;
            Equipment eq = EquipManager.Instance.GetEquipment(eid);
            if (eq.part == part)
            {
                return e[i];
            }
        }
        return default(EquipingData);
    }
}
