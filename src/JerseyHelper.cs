/*
 * Extension helpers for jerseys. They build an icon path under UI/EquipmentIcon, treat a FragCount
 * of -1 as the combined state, and fetch a record's base data from EquipManager by its JerseyId.
 */
using UnityEngine;
using Pk2Proto;

public static class JerseyHelper 
{
    public static string GetIconPath(this Pk2Proto.JerseyBaseData jersey)
    {
        return "UI/EquipmentIcon/" + jersey.Icon;
    }

    public static bool Combined(this Pk2Proto.JerseyRecord record)
    {
        return record.FragCount == -1;
    }

    public static Pk2Proto.JerseyBaseData GetBaseData(this Pk2Proto.JerseyRecord record)
    {
        return EquipManager.Instance.GetJerseyBaseData(record.JerseyId);
    }
}
