/*
 * Displays one diamond pack in the store. Awake caches the buy button, price text, icon and
 * discount label. SetParams stores the pack id, diamond count, price and discount rate, and writes
 * the price and rate as plain text.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
public class VC_GemPack : MonoBehaviour {
    private StoreView TheStoreView;
    public uint PackId;
    int Gem_count;
    float Price;
    float Discount_Rate;
    Button attributeBtn;
    Button buyBtn;
    Text priceText;
    Image icon;
    Text DiscountText;
    GameObject tag;
    Text tagText;
	void Awake () {
        TheStoreView = FindObjectOfType<StoreView>();
        buyBtn = transform.FindChildRecursive("BuyBtn").GetComponent<Button>();
        buyBtn.onClick.AddListener(() => {
        });
        priceText = buyBtn.transform.FindChildRecursive("Cost").GetComponent<Text>();
        icon = transform.FindChildRecursive("Icon").GetComponent<Image>();
        DiscountText = transform.FindChildRecursive("DiscountRate").GetComponent<Text>();
    }

    public void SetParams(DiSDiamondPackData data)
    {
        PackId = data.DiamondPackId;
        Gem_count = data.DiamondCount;
        Price = data.Price;
        Discount_Rate = data.DiscountRate;
        priceText.text = data.Price.ToString();
        // Unlike the ball view, this label is always shown, even when the rate is 1.
        DiscountText.text = Discount_Rate.ToString();
    }
}
