/*
 * Shows one chest entry inside a gift pack. Awake caches the name, level and icon widgets, and
 * SetParams fills them using the chest id through ChestManager and the chest's level.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
public class VC_ChestGiftItem : MonoBehaviour {
    Text name;
    Text lv;
    Image icon;
    private void Awake()
    {
        name = transform.FindChildRecursive("ItemName").GetComponent<Text>();
        lv = transform.FindChildRecursive("ItemInfo").GetComponent<Text>();
        icon = transform.FindChildRecursive("ItemIcon").GetComponent<Image>();
    }

    public void SetParams(GiftChest chestData)
    {
        name.text = ChestManager.Instance.getChestName(chestData.Id);
        lv.text = chestData.Lv.ToString();
        icon.sprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.getIcon(chestData.Id));
    }

}
