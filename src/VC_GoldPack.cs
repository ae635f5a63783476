/*
 * Displays one coin pack in the store. Awake caches the widgets and binds a buy button that sends
 * a CoSShopCoinPackMsg with the pack id when the player's diamonds are at least the price.
 * SetParams stores the pack fields and writes the price and discount rate as text. PackId and
 * Price are read at press time, so they hold this pack's values only once SetParams has run.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class VC_GoldPack : MonoBehaviour {
    private StoreView TheStoreView;
    public uint PackId;
    int Gold_count;
    float Price;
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
            if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= Price)
            {
                CoSShopCoinPackMsg msg = new CoSShopCoinPackMsg();
                msg.CoinPackId = PackId;
                Game.Instance.SendExternalMsg(msg);
            }
        });
        priceText = buyBtn.transform.FindChildRecursive("Cost").GetComponent<Text>();
        icon = transform.FindChildRecursive("Icon").GetComponent<Image>();
        DiscountText = transform.FindChildRecursive("DiscountRate").GetComponent<Text>();
    }

    public void SetParams(CoSCoinPackData data)
    {
        PackId = data.CoinPackId;
        Gold_count = data.CoinCount;
        Price = data.Price;
        Discount_Rate = data.DiscountRate;

        priceText.text = data.Price.ToString();
        // The discount label is always shown here, even when the rate is 1.
        DiscountText.text = Discount_Rate.ToString();
    }

    private void BuyGemHandler()
    {
        TheStoreView.ShowShoppingItem(StorePart.GemStore);
    }
}
