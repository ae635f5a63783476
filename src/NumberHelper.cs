/*
 * Helpers for jersey numbers. They build resource paths for a number's icon and for its
 * rarity-colored block, question-mark and empty-block sprites, return a glow color per rank, and
 * format a readable attribute line. Ranks 1 to 6 map to green, blue, violet, orange, red and black
 * assets; the path helpers throw on any other rank, while GetGlowColor falls back to clear.
 * NumberBaseData resolves a record's number through EquipManager.
 */
using System;
using UnityEngine;
using Pk2Proto;

public static class NumberHelper {

    public static int MaxRank = 5;

    public static string GetIconPath(this Pk2Proto.JerseyNumberBaseData number)
    {
        return "UI/Number/" + number.Icon;
    }

    public static Pk2Proto.JerseyNumberBaseData NumberBaseData(this Pk2Proto.JerseyRecord record)
    {
        // A missing record and a NumberId of 0 both mean no number is attached, so both return
        // null without querying EquipManager.
        if (record == null || record.NumberId == 0)
        {
            return null;
        }

        return EquipManager.Instance.GetNumberBaseData(record.NumberId);
    }

    public static string GetRarityImagePath(this Pk2Proto.JerseyNumberBaseData number)
    {
        // Uses the number's Rank, so a rank outside 1 to 6 throws.
        return GetRarityImagePath(number.Rank);
    }

    /// <summary>
    /// Converts a number's stat type into the matching EquipUpAttr name so its label can be looked
    /// up: ShootOrLeftCurl maps to LEFTCURL and Control maps to BALL_HOLDING. Any other type
    /// throws.
    /// </summary>
    private static EquipUpAttr.AttrName NumberAttrTypeToAttrName(int type)
    {
        switch ((NumberAttrType)type)
        {
            case NumberAttrType.Power:
                return EquipUpAttr.AttrName.POWER;
            case NumberAttrType.Accuracy:
                return EquipUpAttr.AttrName.ACCURACY;
            case NumberAttrType.ShootOrLeftCurl:
                return EquipUpAttr.AttrName.LEFTCURL;
            case NumberAttrType.Control:
                return EquipUpAttr.AttrName.BALL_HOLDING;
                case NumberAttrType.InitialPassion:
                return EquipUpAttr.AttrName.INITIAL_PASSION;
            default:
                throw new Exception("NumberAttrTypeToAttrName");
        }
    }

    public static string GetNumberAttr(this Pk2Proto.JerseyNumberBaseData number)
    {

        // Rank 5 ignores the stat types and fills one localized template with StatValue scaled to
        // a percentage, followed by "%"; for example, 0.25 fills in 25.
        if (number.Rank == 5)
        {

            return $"{string.Format((string)TextManager.Instance["TXT_00696"], number.StatValue*100)}%";
        }

        // The two stat labels are separated by a space, then two spaces and the value are
        // appended: "+25%" when IsAddPercentage is set with 0.25, or "+3" for a flat value of 3.
        var str = EquipUpAttr.GetString(NumberAttrTypeToAttrName(number.StatType1)) + " ";
        str += EquipUpAttr.GetString(NumberAttrTypeToAttrName(number.StatType2));

        str += "  +" + (number.IsAddPercentage ? $"{number.StatValue * 100}%" : $"{number.StatValue}");

        return str;
    }

    public static string GetRarityImagePath(int rank)
    {
        // The block sprite for ranks 1 to 6; any other rank throws.
        switch(rank)
        {
            case 1:
                return "UI/Number/number_block_green";
            case 2:
                return "UI/Number/number_block_blue";
            case 3:
                return "UI/Number/number_block_Violet";
            case 4:
                return "UI/Number/number_block_orange";
            case 5:
                return "UI/Number/number_block_red";
            case 6:
                return "UI/Number/number_block_black";
            default:
                throw new Exception("Get Rarity Image Path Error");

        }
    }

    public static string GetQuestionMarkPath(int numberRarity)
    {
        string url = string.Empty;
        // Same rank-to-color scale as the block paths, but with the question-mark sprites.
        switch (numberRarity)
        {
            case 1:
                url = "UI/Number/number_mark_green";
                break;
            case 2:
                url = "UI/Number/number_mark_blue";
                break;
            case 3:
                url = "UI/Number/number_mark_Violet";
                break;
            case 4:
                url = "UI/Number/number_mark_orange";
                break;
            case 5:
                url = "UI/Number/number_mark_red";
                break;
            case 6:
                url = "UI/Number/number_mark_black";
                break;
            default:
                throw new Exception("Number Rarity Error");
        }

        return url;
    }

    public static string GetNoNumberBGPath(int numberRarity)
    {
        string url = string.Empty;
        // Same rank-to-color scale, but with the plain blocks shown when no number is set.
        switch (numberRarity)
        {
            case 1:
                url = "UI/Number/block_green";
                break;
            case 2:
                url = "UI/Number/block_blue";
                break;
            case 3:
                url = "UI/Number/block_Violet";
                break;
            case 4:
                url = "UI/Number/block_orange";
                break;
            case 5:
                url = "UI/Number/block_red";
                break;
            case 6:
                url = "UI/Number/block_black";
                break;
            default:
                throw new Exception("Number Rarity Error");
        }

        return url;
    }

    public static Color GetGlowColor(int rank)
    {
        // Unlike the path helpers, an unknown rank does not throw here; it returns Color.clear.
        switch (rank)
        {
            case 1:
                return Color.blue;
            case 2:
                return Color.cyan;
            case 3:
                return Color.magenta;
            case 4:
                return Color.green;
            case 5:
                return Color.yellow;
            case 6:
                return Color.black;
            default:
                return Color.clear;
        }
    }
}
