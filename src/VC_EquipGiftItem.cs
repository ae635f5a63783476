/*
 * Shows one equipment entry inside a gift pack. Awake caches the name, count and icon widgets.
 * SetParams looks the equipment up by id once for its name and once for its icon path, then writes
 * the gift count.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
public class VC_EquipGiftItem : MonoBehaviour {

    Text name;
    Text count;
    Image icon;
    private void Awake()
    {
        name = transform.FindChildRecursive("ItemName").GetComponent<Text>();
        count = transform.FindChildRecursive("ItemCount").GetComponent<Text>();
        icon = transform.FindChildRecursive("ItemIcon").GetComponent<Image>();

        
    }

    public void SetParams(GiftEquip equipData)
    {
        name.text = EquipManager.Instance.GetEquipment(equipData.Id).name;
        count.text = equipData.Count.ToString();
        icon.sprite = ResourceManager.Instance.Load<Sprite>(EquipManager.Instance.GetEquipment(equipData.Id).iconPath());
    }
}
