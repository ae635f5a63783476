/*
 * Extension methods that build a resource path for a costume part icon or a whole costume icon by
 * prefixing the icon name with the shared EquipmentIcon folder. A null argument yields an empty
 * string instead of throwing.
 */
using UnityEngine;
using Pk2Proto;

public static class CostumeHelper
{
    private static readonly string costumeIcontDir = "UI/EquipmentIcon/";

    public static string GetIcon(this Pk2Proto.CostumePart part)
    {
        if (part == null)
        {
            return string.Empty;
        }

        return costumeIcontDir + part.PartIcon;
    }

    public static string GetIcon(this Pk2Proto.Costume costume)
    {
        if (costume == null)
        {
            return string.Empty;
        }

        return costumeIcontDir + costume.CostumeIcon;
    }
}
