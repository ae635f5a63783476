/*
 * Shows a jersey by id: looks up its base data once, loads the icon from it and sets the localized
 * text for its name key.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class ChestJerseyShow : MonoBehaviour
{
    public Image Icon;
    public CanvasGroup CanvasGroup;
    public Text NameText;

    public void Show(uint id)
    {
        var jerseyData = EquipManager.Instance.GetJerseyBaseData(id);
        Icon.sprite = ResourceManager.Instance.Load<Sprite>(JerseyHelper.GetIconPath(jerseyData));
        NameText.text = Singleton<TextManager>.Instance[jerseyData.Name];
    }
}
