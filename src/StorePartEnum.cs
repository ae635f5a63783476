/*
 * Declares a constant of 7, a static array of seven equipment type icon paths, and a static string
 * array that starts as null.
 */
using UnityEngine;

public class StorePartEnum : MonoBehaviour
{
    static string[] strs = null;
    public const int COUNT_ACTIVITY = 7;

    static string[] unClickedTexPath = {

            "UI/Equipments/typeicon_jersey01",
            "UI/Equipments/typeicon_shorts01",
            "UI/Equipments/typeicon_boots01",
            "UI/Equipments/typeicon_armband01",
            "UI/Equipments/typeicon_gloves01",
            "UI/Equipments/typeicon_ball01",
            "UI/Equipments/typeicon_costume01",
              };
}
