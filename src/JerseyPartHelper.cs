/*
 * Counterpart of the part helpers that covers only Jersey and Shorts, mapping each to its
 * unclicked or clicked tab icon path and to a localized name. Instead of indexing by the Part
 * value like EquipPartHelper, it switches on the Part, so each array holds just two entries and
 * COUNT is 2. Any other part throws an Exception with an empty message.
 */
using UnityEngine;
using System;
using Pk2Proto;

public class JerseyPartHelper
{
    private static string[] unClickedButtonSpritePath =
    {
        $"UI/Equipments/typeicon_jersey01",
        $"UI/Equipments/typeicon_shorts01",
    };

    private static string[] clickedButtonSpritePath =
    {
        $"UI/Equipments/typeicon_jersey02",
        $"UI/Equipments/typeicon_shorts02",
    };

    /// <summary>
    /// Matches the two entries in each array below.
    /// </summary>
    public const int COUNT = 2;

    public static string[] nameIndices = new string[]
    {
        "TXT_00072", "TXT_00073",
    };

    public static string GetTexPath(Pk2Proto.Part part, bool clicked)
    {

        // Both branches switch rather than index, so callers must filter to Jersey and Shorts
        // before calling.
        if (clicked)
        {
            switch (part)
            {
                case Pk2Proto.Part.Jersey:
                    return clickedButtonSpritePath[0];
                case Pk2Proto.Part.Shorts:
                    return clickedButtonSpritePath[1];
                default:
                    throw new Exception(string.Empty);

            }


        }
        else
        {
            switch (part)
            {
                case Pk2Proto.Part.Jersey:
                    return unClickedButtonSpritePath[0];
                case Pk2Proto.Part.Shorts:
                    return unClickedButtonSpritePath[1];
                default:
                    throw new Exception(string.Empty);
            }




        }
    }

    /// <summary>
    /// Resolves the name through TextManager at call time, so it reflects the current language.
    /// </summary>
    public static string GetPartName(Pk2Proto.Part part)
    {

        switch (part)
        {
            case Pk2Proto.Part.Jersey:
                return (string)TextManager.Instance[nameIndices[0]];
            case Pk2Proto.Part.Shorts:
                return (string)TextManager.Instance[nameIndices[1]];
            default:
                throw new Exception(string.Empty);
        }
    }
}
