/*
 * Shows an equipment by id on a chest reward card: loads its icon, writes its name, and picks a
 * board background and a title sprite from its rarity. The two path helpers map COMMON, RARE and
 * EPIC to their own sprites and send any other rarity to the common ones.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class ChestEquipShow : MonoBehaviour
{
    public CanvasGroup CanvasGroup;
    public Image Icon;//玩家拥有的装备的Icon
    public Image IconBG;//玩家拥有的装备的IconBG
    public Image TitleImage;//玩家拥有的装备星级图标
    public Text EquipNameText;//玩家拥有的装备名称

    public void Show(uint id)
    {
        var equipment = EquipManager.Instance.GetEquipment(id);
        Icon.sprite = ResourceManager.Instance.Load<Sprite>(equipment.iconPath());
        EquipNameText.text = equipment.name;
        IconBG.sprite = ResourceManager.Instance.Load<Sprite>(GetRaritySpritePath(equipment.rarity));
        TitleImage.sprite = ResourceManager.Instance.Load<Sprite>(GetRarityTitleSpritePath(equipment.rarity));
    }

    /// <summary>
    /// Maps a rarity to its board background; for example RARE gives the rare board, and any
    /// unlisted rarity falls back to the common board.
    /// </summary>
    private string GetRaritySpritePath(Rarity rarity)
    {
        switch (rarity)
        {
            case Rarity.COMMON:
                return "UI/Chest/board_common";
            case Rarity.RARE:
                return "UI/Chest/board_rare";
            case Rarity.EPIC:
                return "UI/Chest/board_epic";
            default:
                return "UI/Chest/board_common";
        }
    }

    private string GetRarityTitleSpritePath(Rarity rarity)
    {
        switch (rarity)
        {
            case Rarity.COMMON:
                return "UI/Equipments/Board_Card02";
            case Rarity.RARE:
                return "UI/Equipments/Board_Card03";
            case Rarity.EPIC:
                return "UI/Equipments/Board_Card04";
            default:
                return "UI/Equipments/Board_Card02";
        }
    }
}
