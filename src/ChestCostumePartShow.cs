/*
 * Shows a costume part by id: looks the part up once, loads its icon sprite and sets the localized
 * text for its name key.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class ChestCostumePartShow : MonoBehaviour
{
    public Image Icon;
    public Image TitleImage;
    public Text NameText;
    public CanvasGroup CanvasGroup;

    public void Show(uint id)
    {
        var costumePart = EquipManager.Instance.GetCostumePart(id);
        Icon.sprite = ResourceManager.Instance.Load<Sprite>(CostumeHelper.GetIcon(costumePart));
        NameText.text = Singleton<TextManager>.Instance[costumePart.PartName];
    }
}
