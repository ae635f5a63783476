/*
 * Maps a base-appearance Part to a pair of tab icon sprite paths (an unclicked "01" and a clicked
 * "02" variant) and to a localized name looked up through TextManager. The three arrays are
 * parallel and indexed by the Part's integer value minus 7, so the Part values 7 to 13 land on
 * slots 0 to 6.
 */
using UnityEngine;
using Pk2Proto;

public class BaseAppearancePartHelper
{
    private static string[] unClickedButtonSpritePath = 
    {
        $"UI/Equipments/typeicon_skin01",
        $"UI/Equipments/typeicon_hair01",
        $"UI/Equipments/typeicon_eyes01",
        $"UI/Equipments/typeicon_glasses01",
        $"UI/Equipments/typeicon_mouth01",
        $"UI/Equipments/typeicon_facialhair01",
        $"UI/Equipments/typeicon_tatoo01"

    };

    private static string[] clickedButtonSpritePath = 
    {
        $"UI/Equipments/typeicon_skin02",
        $"UI/Equipments/typeicon_hair02",
        $"UI/Equipments/typeicon_eyes02",
        $"UI/Equipments/typeicon_glasses02",
        $"UI/Equipments/typeicon_mouth02",
        $"UI/Equipments/typeicon_facialhair02",
        $"UI/Equipments/typeicon_tatoo02"
    };

    private const int count = 7;

    public static int COUNT
    {
        get
        {
            // Returns one less than the seven entries held in each array, so COUNT is 6.
            return count-1;
        }
    }

    public static string[] nameIndices = new string[]
    {
    "TXT_00090", "TXT_00091", "TXT_00092", "TXT_00093", "TXT_00094", "TXT_00095", "TXT_00096"
    };



    /// <summary>
    /// The index is (int)part - 7; for example, a Part value of 9 reads slot 2. Values below 7 or
    /// above 13 fall outside the arrays and throw IndexOutOfRangeException.
    /// </summary>
    public static string GetTexPath(Pk2Proto.Part part, bool clicked)
    {

        if (clicked) return clickedButtonSpritePath[(int)part-7];
        else return unClickedButtonSpritePath[(int)part-7];
    }

    public static string GetPartName(Pk2Proto.Part part)
    {

       return (string)TextManager.Instance[nameIndices[(int)part-7]];
    }
}
