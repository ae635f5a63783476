/// <summary>
/// Maps an equipment Rarity to a UI resource path or a localized label, each getter switching on
/// the four values BASIC, COMMON, RARE and EPIC and either indexing one of the static path arrays
/// or looking up a text key through the TextManager singleton. Any other Rarity value gets an empty
/// string, so callers should check for empty before loading a resource.
/// </summary>
public class EquipRarityHelper
{

    static public string[] bgPath_Chest = new string[] { "UI/Chest/board_basic", "UI/Chest/board_common", "UI/Chest/board_rare", "UI/Chest/board_epic" };
    /// <summary>
    /// Only three entries, starting at COMMON; GetBGImagePath shifts the index down by one because
    /// BASIC has no card board here.
    /// </summary>
    static public string[] bgPath = new string[] { "UI/Equipments/Board_Card02", "UI/Equipments/Board_Card03", "UI/Equipments/Board_Card04"};
    static public string[] bg222Path = new string[] {"UI/GoodsBoard/block_basic", "UI/GoodsBoard/block_common", "UI/GoodsBoard/block_rare01", "UI/GoodsBoard/block_epic01" };

    static public string GetChestBGImagePath(Rarity rarity)
    {
        switch (rarity)
        {
            case Rarity.BASIC:
                return bgPath_Chest[0];
            case Rarity.COMMON:
                return bgPath_Chest[1];
            case Rarity.RARE:
                return bgPath_Chest[2];
            case Rarity.EPIC:
                return bgPath_Chest[3];
            default:
                return string.Empty;
        }
    }

    static public string GetBGImagePath(Rarity rarity)
    {
        switch (rarity)
        {
            case Rarity.BASIC:
                // BASIC returns empty just as an unknown rarity does, so a caller cannot tell the
                // two apart by the result.
                return string.Empty;
            case Rarity.COMMON:
                return bgPath[0];
            case Rarity.RARE:
                return bgPath[1];
            case Rarity.EPIC:
                return bgPath[2];          
            default:
                return string.Empty;
        }
    }

    static public string GetBG222ImagePath(Rarity rarity)
    {
        switch (rarity)
        {
            case Rarity.BASIC:
                return bg222Path[0];
            case Rarity.COMMON:
                return bg222Path[1];
            case Rarity.RARE:
                return bg222Path[2];
            case Rarity.EPIC:
                return bg222Path[3];           
            default:
                return string.Empty;
        }
    }

    static public string GetRarityStr(Rarity rarity)
    {
        switch (rarity)
        {
            case Rarity.BASIC:
                // The indexer result is cast to string; each rarity has its own fixed text key.
                return (string)Singleton<TextManager>.Instance["TXT_00237"];
            case Rarity.COMMON:
                return (string)Singleton<TextManager>.Instance["TXT_00054"];
            case Rarity.RARE:
                return (string)Singleton<TextManager>.Instance["TXT_00238"];
            case Rarity.EPIC:
                return (string)Singleton<TextManager>.Instance["TXT_00239"];
            default:
                return string.Empty;
        }
    }
}
