/*
 * Lookup tables for the equipment-type tabs, indexed directly by the integer value of
 * Pk2Proto.Part. Each table has 17 slots. In both icon tables, slots 0 to 4 hold jersey, shorts,
 * boots, armband and costume, slots 14 and 15 hold ball and gloves, and the remaining slots hold
 * empty strings. The text table also names the base-appearance parts in slots 7 to 13, using the
 * same keys as BaseAppearancePartHelper, whose tables hold the icons for those parts.
 */
using UnityEngine;
using Pk2Proto;

public class EquipPartHelper
{
    private static string[] unClickedTexPath = 
    {
        $"UI/Equipments/typeicon_jersey01",
        $"UI/Equipments/typeicon_shorts01",
        $"UI/Equipments/typeicon_boots01",
        $"UI/Equipments/typeicon_armband01",
        $"UI/Equipments/typeicon_costume01",
        string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
        $"UI/Equipments/typeicon_ball01",
        $"UI/Equipments/typeicon_gloves01",
        string.Empty,

    };

    private static string[] clickedTexPath = 
    {
        $"UI/Equipments/typeicon_jersey02",
        $"UI/Equipments/typeicon_shorts02",
        $"UI/Equipments/typeicon_boots02",
        $"UI/Equipments/typeicon_armband02",
        $"UI/Equipments/typeicon_costume02",
        string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
        $"UI/Equipments/typeicon_ball02",
        $"UI/Equipments/typeicon_gloves02",
        string.Empty,

    };

    /// <summary>
    /// Slots 5, 6 and 16 are empty. Slot 14 holds TXT_00077 and slot 15 holds TXT_00076, matching
    /// the ball and gloves icon slots.
    /// </summary>
    private static string[] txtIndices = new string[]
    {
        "TXT_00072","TXT_00073", "TXT_00074", "TXT_00075","TXT_00078",string.Empty,string.Empty,//Jersey,Shorts,Boot,Arm,Cos
        "TXT_00090", "TXT_00091", "TXT_00092", "TXT_00093", "TXT_00094", "TXT_00095", "TXT_00096" , //base appearances
        "TXT_00077",
        "TXT_00076",
        string.Empty //nothing
    };

    /// <summary>
    /// Indexes by the raw enum value. A Part in an empty slot returns an empty path, and a value
    /// above 16 throws IndexOutOfRangeException.
    /// </summary>
    public static string GetTexPath(Pk2Proto.Part part, bool clicked)
    {
        if (clicked) return clickedTexPath[(int)part];
        else return unClickedTexPath[(int)part];
    }

    public static string GetString(Pk2Proto.Part equipPart)
    {
        return (string)TextManager.Instance[txtIndices[(int)equipPart]];
    }
}
