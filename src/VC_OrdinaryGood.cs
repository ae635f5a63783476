/*
 * Displays one chest for sale. Awake caches the attribute and buy buttons and the price, icon and
 * discount widgets. The buy button sends a ChSShopChestMsg for the chest level id when the
 * player's diamonds are at least Price. Chest_lv_id and Price are read when the button is pressed,
 * not when the listener is bound.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class VC_OrdinaryGood : MonoBehaviour  {
    private StoreView TheStoreView;
    public uint ChestId;
    uint Chest_lv_id;
    int lv;
    int Price;
    float Discount_Rate;
    Button attributeBtn;
    Button buyBtn;
    Text priceText;
    Image icon;
    Text DiscountText;

    void Awake () {
        TheStoreView = FindObjectOfType<StoreView>();

        attributeBtn = transform.FindChildRecursive("AttributeBtn").GetComponent<Button>();
        attributeBtn.onClick.AddListener(() => {

        });

        buyBtn = transform.FindChildRecursive("BuyBtn").GetComponent<Button>();

        buyBtn.onClick.AddListener(() => {
            if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= Price)
            {
                ChSShopChestMsg msg = new ChSShopChestMsg();
                msg.ChestLvId = Chest_lv_id;
                // Each press requests exactly one chest.
                msg.Count = 1;
                Game.Instance.SendExternalMsg(msg);
            }
        });
        priceText = buyBtn.transform.FindChildRecursive("Cost").GetComponent<Text>();
        icon = transform.FindChildRecursive("Icon").GetComponent<Image>();
        DiscountText = transform.FindChildRecursive("DiscountText").GetComponent<Text>();
    }

    public void SetParams(ChSChestData data)
    {
    }

    private void BuyGemHandler()
    {
        TheStoreView.ShowShoppingItem(StorePart.GemStore);
    }
}
