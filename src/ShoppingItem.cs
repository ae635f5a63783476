/*
 * One equipment slot in the daily store. SetParams runs Init once, fills the icon, name and price,
 * and raises the base price for each previous purchase by an amount that depends on rarity. The
 * attribute button opens the store's detail view, and the buy button asks the daily store to buy
 * at the raised price.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class ShoppingItem : MonoBehaviour
{
    StoreView storeView;
    private int totalTimes = 100;

    public uint equipID;

    Image image_Equip;
    Text equipName;
    Text equipLevel;
    Button bt_Atrribute;
    Button bt_Buy;
    int price;
    Text priceText;
    int courrentEquipID;
    int buytimes;
    TheDailyStore theDailyStore;
    bool inited = false;
    // Use this for initialization

    private void Init()
    {
        // The inited guard keeps repeated SetParams calls from adding the click listeners again.
        if (!inited)
        {
            inited = true;
            // The daily store component is looked up two levels up, on the grandparent.
            theDailyStore = transform.parent.parent.GetComponent<TheDailyStore>();
            storeView = GameObject.FindObjectOfType<StoreView>();
            image_Equip = transform.FindChildRecursive("EquipIcon").GetComponent<Image>();
            equipName = transform.FindChildRecursive("EquipName").GetComponent<Text>();
            equipLevel = transform.FindChildRecursive("EquipLevel").GetComponent<Text>();
            bt_Atrribute = transform.FindChildRecursive("AttributeBtn").GetComponent<Button>();
            bt_Atrribute.onClick.AddListener(delegate ()
            {
                // The last argument is 100 minus the purchases so far, so 3 purchases pass 97.
                storeView.ShowEquipAttrInfo(equipID, price, (100 - buytimes));
            });
            bt_Buy = transform.FindChildRecursive("BuyBtn").GetComponent<Button>();
            bt_Buy.onClick.AddListener(delegate ()
            {
                theDailyStore.BuyEquip(equipID, price);
            });
            priceText = transform.FindChildRecursive("Cost").GetComponent<Text>();
        }
    }

    /// <summary>
    /// 设置自己的参数
    /// </summary>
    public void SetParams(Equipment item, int price, int Boughtcount)
    {
        Init();
        this.equipID = item.id;
        this.buytimes = Boughtcount;
        string path = item.iconPath();
        image_Equip.sprite = ResourceManager.Instance.Load<Sprite>(path);
        equipName.text = item.name;
        // Common adds 1 per purchase, rare adds 4 and epic adds 20. A rare item with base 50 and 3
        // purchases costs 50 + 3 * 4 = 62. Any other rarity leaves price and its text as they
        // were.
        switch (item.rarity)
        {
            case Rarity.COMMON:
                priceText.text = (price + Boughtcount).ToString();
                this.price = price + Boughtcount;
                break;
            case Rarity.RARE:
                priceText.text = (price + Boughtcount * 4).ToString();
                this.price = price + Boughtcount * 4;
                break;
            case Rarity.EPIC:
                priceText.text = (price + Boughtcount * 20).ToString();
                this.price = price + Boughtcount * 20;
                break;
            default:
                break;
        }
    }
}
