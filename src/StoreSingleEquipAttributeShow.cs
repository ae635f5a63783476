/*
 * An equipment detail panel for the daily store. Show fills the icon, price and purchase text,
 * rebinds the compare and buy buttons to the current item, and lists the item's nonzero attributes
 * in reused rows. Compare passes the same id, price and count to StoreView's compare view. Buy
 * goes to the DailyStore found beside this panel. Both buttons close the panel. Init runs from
 * Awake, or from Show when it has not run yet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoreSingleEquipAttributeShow : ViewComponetBase
{

    public const string PREFAB_ATTR_SINGLE = "UIPrefab/ViewComponet/VC_AttributeSingle";
    private VC_EquipPanelIcon baseEquip;
    GameObject prefabAttrSignle;
    RectTransform equipAttrRectTF;
    Button closeButton;
    /// <summary>
    /// Pool of attribute rows. It grows on demand and never shrinks; rows that are not needed are
    /// hidden.
    /// </summary>
    List<VC_Attribute> attrShow = new List<VC_Attribute>();
    BlockPanel _blockPanel;
    SkillShow skillShow;
    Button attributePKButton;
    Button BuyButton;
    Text priceText;
    Text shopInfo;

    TheDailyStore DailyStoreScript;
    StoreView storeViewScript;
    /// <summary>
    /// Price, count and id are kept in fields so that the button handlers read the values from the
    /// latest Show.
    /// </summary>
    int price;
    int shopCount;
    uint equip_id;
    private void Awake()
    {
        Init();
    }
    private void Init()
    {
        storeViewScript = GameObject.FindObjectOfType<StoreView>();
        // DailyStore and Cast are looked up among the parent's children, so this panel must sit
        // beside them.
        DailyStoreScript = transform.parent.FindChildRecursive("DailyStore").GetComponent<TheDailyStore>();
        attributePKButton = transform.FindChildRecursive("AttributePKButton").GetComponent<Button>();
        BuyButton = transform.FindChildRecursive("BuyBtn").GetComponent<Button>();
        priceText = BuyButton.transform.FindChildRecursive("Price").GetComponent<Text>();
        shopInfo = BuyButton.transform.FindChildRecursive("ShopInfo").GetComponent<Text>();

        equipAttrRectTF = transform.FindChildRecursive("EquipAttributes") as RectTransform;
        baseEquip = GetComponentInChildren<VC_EquipPanelIcon>(true);
        _blockPanel = transform.parent.FindNextLayerChild("Cast").GetComponent<BlockPanel>();
        prefabAttrSignle = ResourceManager.Instance.Load<GameObject>(PREFAB_ATTR_SINGLE);
        closeButton = transform.FindChildRecursive("SingleCloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(delegate ()
        {
            transform.gameObject.SetActive(false);
        });
        skillShow = transform.FindNextLayerChild("SkillShow").FindNextLayerChild("Skill").GetComponent<SkillShow>();
    }


    public void Show(uint equip_id,int price,int count)
    {
        this.equip_id = equip_id;
        // Unity does not run Awake on an inactive object, so a null attribute area means Init has
        // not run yet.
        if (equipAttrRectTF == null)
        {
            Init();
        }

        this.baseEquip.SetParams(equip_id,null);
        this.baseEquip.StoreInit();
        var equip = EquipManager.Instance.GetEquipment(equip_id);
        // Whether the worn item for the same part is this item decides, below, whether compare is
        // offered.
        var equiped = EquipManager.Instance.GetEquipmentWithPart(equip.part);
        var equipedId = equiped.id;
        EquipUpAttr attr = EquipManager.Instance.GetEquipAttribute(equip_id);
        var maxAttr = EquipManager.Instance.GetMaxLvAttribute(equip_id);
        this.price = price;
        this.shopCount = count;
        // Compare is hidden when this is the item already worn, and shown again for any other
        // item.
        if (equipedId == this.equip_id)
        {
            attributePKButton.gameObject.SetActive(false);
        }
        else
        {
            attributePKButton.gameObject.SetActive(true);
        }
        // Listeners are removed before new ones are added, so repeated Show calls leave one
        // handler bound to the current item.
        attributePKButton.onClick.RemoveAllListeners();
        attributePKButton.onClick.AddListener(delegate ()
        {
            storeViewScript.ShowEquipAttrPKInfo(this.equip_id, this.price, this.shopCount);
            transform.gameObject.SetActive(false);
        });

        priceText.text = price.ToString();
        // The purchase info text fills a localized format string with the count.
        shopInfo.text = string.Format(Singleton<TextManager>.Instance["TXT_00291"], count);
        BuyButton.onClick.RemoveAllListeners();
        BuyButton.onClick.AddListener(delegate ()
        {
            DailyStoreScript.BuyEquip(this.equip_id, this.price);
            // The id and price are zeroed after the request is sent.
            this.equip_id = 0;
            this.price = 0;
            transform.gameObject.SetActive(false);
        });

        // i counts the rows shown. Each of the five attribute kinds with a current value of zero
        // is skipped. For example, values 5, 0, 3, 0, 0 fill rows 0 and 1 and leave i at 2.
        int i = 0;
        if (!equip.canUpgrade)
        {
            for (int j = 0; j < 5; j++)
            {
                if (attr.currentAttr((EquipUpAttr.AttrName)j) == 0) continue;
                if (attrShow.Count <= i)
                {
                    attrShow.Add(GameObject.Instantiate(this.prefabAttrSignle, equipAttrRectTF).GetComponent<VC_Attribute>());
                }
                attrShow[i].gameObject.SetActive(true);
                attrShow[i].SetValue(attr.currentAttr((EquipUpAttr.AttrName)j),
                    attr.currentRatio((EquipUpAttr.AttrName)j),
                    attr.maxRatio((EquipUpAttr.AttrName)j),
                    EquipUpAttr.GetString((EquipUpAttr.AttrName)j), false);
                i++;
            }
        }
        else
        {
            // Upgradable equipment also passes the next ratio to each row.
            for (int j = 0; j < 5; j++)
            {
                if (attr.currentAttr((EquipUpAttr.AttrName)j) == 0) continue;
                if (attrShow.Count <= i)
                {
                    attrShow.Add(GameObject.Instantiate(this.prefabAttrSignle, equipAttrRectTF).GetComponent<VC_Attribute>());
                }
                attrShow[i].gameObject.SetActive(true);
                attrShow[i].SetValue(attr.currentAttr((EquipUpAttr.AttrName)j),
                    attr.currentRatio((EquipUpAttr.AttrName)j),
                    attr.maxRatio((EquipUpAttr.AttrName)j),
                    attr.nextRatio((EquipUpAttr.AttrName)j),
                    EquipUpAttr.GetString((EquipUpAttr.AttrName)j), false);
                i++;
            }
        }
        
        // Rows from i onward may be left over from an earlier item with more attributes, so they
        // are hidden.
        for (int j = i; j < attrShow.Count; j++)
        {
            attrShow[j].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Does the same as the compare listener added in Show.
    /// </summary>
    private void OnAttributePKClicked()
    {
        storeViewScript.ShowEquipAttrPKInfo(equip_id, price, shopCount);
        transform.gameObject.SetActive(false);

    }
    /// <summary>
    /// Does the same as the buy listener added in Show.
    /// </summary>
    private void OnBuyClicked()
    {
        DailyStoreScript.BuyEquip(equip_id, price);
        equip_id = 0;
        price = 0;
        transform.gameObject.SetActive(false);
    }
}
