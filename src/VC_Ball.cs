/*
 * Displays one store item with its price, icon and discount. Pressing buy sends an ISShopItemMsg
 * for the item when the player's diamonds cover the price. SetParams relies on the child widgets
 * that Awake caches, so it must run after Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class VC_Ball : MonoBehaviour {
    private StoreView TheStoreView;
    private float dis = 1f;
    public uint ItemId;
    int Price;
    float Discount_Rate;
    Button attributeBtn;
    Button buyBtn;
    Text priceText;
    Image icon;
    Text DiscountText;
    void Awake () {
        TheStoreView = FindObjectOfType<StoreView>();
        buyBtn = transform.FindChildRecursive("BuyBtn").GetComponent<Button>();
        buyBtn.onClick.AddListener(() => {
            // Nothing is sent when the diamonds are below the price; a balance exactly equal to
            // the price is enough.
            if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= Price)
            {
                ISShopItemMsg msg = new ISShopItemMsg();
                msg.ItemId = ItemId;
                Game.Instance.SendExternalMsg(msg);
            }
        });
        priceText = buyBtn.transform.FindChildRecursive("Cost").GetComponent<Text>();
        icon = transform.FindChildRecursive("Icon").GetComponent<Image>();
        DiscountText = transform.FindChildRecursive("DiscountRate").GetComponent<Text>();
    }

    public void SetParams(ISItemData data)
    {
        Equipment equip = EquipManager.Instance.GetEquipment(data.ItemId);

        ItemId = data.ItemId;
        Price = data.Price;
        Discount_Rate = data.DiscountRate;
        priceText.text = Price.ToString();
        icon.sprite = ResourceManager.Instance.Load<Sprite>(equip.iconPath());

        // dis is 1, so a rate within 0.01 of 1, or above it, counts as no discount and hides the
        // label. For example, 0.995 hides it, while 0.8 shows "0.8".
        if (dis - Discount_Rate < 0.01)
        {
            DiscountText.gameObject.SetActive(false);
        }
        else
        {
            DiscountText.text = Discount_Rate.ToString();
        }
    }

    private void BuyGemHandler()
    {
        TheStoreView.ShowShoppingItem(StorePart.GemStore);
    }
}
