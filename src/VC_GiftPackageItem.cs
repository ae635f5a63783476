/*
 * Lays out the items of a gift bag inside a panel that has fixed slots. Each subclass reads the
 * position and scale of its named slot children Pos_1 to Pos_N, with N from 2 to 6 across the
 * subclasses. RefreshGiftPackage then instantiates one VC_BagItem prefab per gift under the panel
 * at the matching slot and passes the gift's item id and count. The subclasses differ only in how
 * many slots they read. Inital must run before the items are created, because it sets the parent
 * transform and fills the slot lists.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using Pk2Proto;

/// <summary>
/// An empty MonoBehaviour base, so that the fixed-slot panels below share one type.
/// </summary>
public class VC_GiftPackageItem 
    : MonoBehaviour {
    
}
    


public class VC_GiftPackageItem_2 
    : VC_GiftPackageItem {

    /// <summary>
    /// Parent for the instantiated items, set in Inital.
    /// </summary>
    RectTransform thisRectTransform = null;

    private const string GIFT_ITEM_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_BagItem";

    /// <summary>
    /// Parallel lists: index i holds the local position and scale of child Pos_(i+1).
    /// </summary>
    List<Vector3> pos = new List<Vector3>();
    List<Vector3> sacle = new List<Vector3>();

    /// <summary>
    /// Reads slots Pos_1 and Pos_2 in that order, so gift 0 goes to Pos_1 and gift 1 to Pos_2. Each
    /// call appends to the lists again, so only the first two entries are indexed by position.
    /// </summary>
    void Inital() {
        thisRectTransform = transform.GetComponent<RectTransform>();

        pos.Add(transform.FindChildRecursive("Pos_1").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_2").localPosition);

        sacle.Add(transform.FindChildRecursive("Pos_1").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_2").localScale);

    }

    /// <summary>
    /// Gifts.Count must not exceed 2, because pos[i] and sacle[i] exist only for the two slots.
    /// </summary>
    public void RefreshGiftPackage(NewGiftBag activityStore) {
        Inital();

        for (int i = 0; i < activityStore.Gifts.Count; i++) {

            InstanceGiftItem(activityStore.Gifts[i], pos[i], "0", sacle[i]);
        }
    }

    /// <summary>
    /// Loads the prefab, parents the new object to this panel, and places it with local position
    /// and scale. The copy's VC_BagItem then gets the item id, price text, count and plus flag.
    /// </summary>
    void InstanceGiftItem(Pk2Proto.GiftItem giftItem, Vector3 local_pos, string price, Vector3 myscale, bool showPlus = false) {
        GameObject go_gift_items_prefab = ResourceManager.Instance.Load<GameObject>(GIFT_ITEM_PREFAB);

        GameObject go = GameObject.Instantiate(go_gift_items_prefab, thisRectTransform);
        go.transform.localPosition = local_pos;
        go.transform.localScale = myscale;

        VC_BagItem vcBagItem = go.GetComponent<VC_BagItem>();

        // RefreshGiftPackage always passes "0" as the price and leaves showPlus false.
        vcBagItem.SetParams(giftItem.ItemId, price, giftItem.Count, showPlus);
    }
}


/// <summary>
/// Same as the two-slot panel but with three slots, Pos_1 to Pos_3.
/// </summary>
public class VC_GiftPackageItem_3 
    : VC_GiftPackageItem {
    RectTransform thisRectTransform = null;

    private const string GIFT_ITEM_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_BagItem";

    List<Vector3> pos = new List<Vector3>();
    List<Vector3> sacle = new List<Vector3>();


    void Inital() {
        thisRectTransform = transform.GetComponent<RectTransform>();

        pos.Add(transform.FindChildRecursive("Pos_1").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_2").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_3").localPosition);

        sacle.Add(transform.FindChildRecursive("Pos_1").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_2").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_3").localScale);
    
    }

    /// <summary>
    /// For example, a bag with three gifts places gift 0 at Pos_1, gift 1 at Pos_2 and gift 2 at
    /// Pos_3. A fourth gift would index past the lists.
    /// </summary>
    public void RefreshGiftPackage(NewGiftBag activityStore) {
        Inital();

        for (int i = 0; i < activityStore.Gifts.Count; i++) {

            InstanceGiftItem(activityStore.Gifts[i], pos[i], "0", sacle[i]);
        }
    }

    void InstanceGiftItem(Pk2Proto.GiftItem giftItem, Vector3 local_pos, string price, Vector3 myscale, bool showPlus = false) {
        GameObject go_gift_items_prefab = ResourceManager.Instance.Load<GameObject>(GIFT_ITEM_PREFAB);
        
        GameObject go = GameObject.Instantiate(go_gift_items_prefab, thisRectTransform);
        go.transform.localPosition = local_pos;
        go.transform.localScale = myscale;

        VC_BagItem vcBagItem = go.GetComponent<VC_BagItem>();

        vcBagItem.SetParams(giftItem.ItemId, price, giftItem.Count, showPlus);
    }
}


/// <summary>
/// The four-slot variant: Pos_1 to Pos_4.
/// </summary>
public class VC_GiftPackageItem_4 
    : VC_GiftPackageItem {
    RectTransform thisRectTransform = null;

    private const string GIFT_ITEM_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_BagItem";

    List<Vector3> pos = new List<Vector3>();
    List<Vector3> sacle = new List<Vector3>();

    void Inital() {
        thisRectTransform = transform.GetComponent<RectTransform>();

        pos.Add(transform.FindChildRecursive("Pos_1").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_2").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_3").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_4").localPosition);

        sacle.Add(transform.FindChildRecursive("Pos_1").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_2").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_3").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_4").localScale);

    }

    /// <summary>
    /// Gifts.Count must be at most 4, and gift i uses the position and scale of Pos_(i+1).
    /// </summary>
    public void RefreshGiftPackage(NewGiftBag activityStore) {
        Inital();

        for (int i = 0; i < activityStore.Gifts.Count; i++) {

            InstanceGiftItem(activityStore.Gifts[i], pos[i], "0", sacle[i]); 
        }
    }

    void InstanceGiftItem(Pk2Proto.GiftItem giftItem, Vector3 local_pos, string price, Vector3 myscale, bool showPlus = false) {
        GameObject go_gift_items_prefab = ResourceManager.Instance.Load<GameObject>(GIFT_ITEM_PREFAB);
        
        GameObject go = GameObject.Instantiate(go_gift_items_prefab, thisRectTransform);
        go.transform.localPosition = local_pos;
        go.transform.localScale = myscale;

        VC_BagItem vcBagItem = go.GetComponent<VC_BagItem>();

        vcBagItem.SetParams(giftItem.ItemId, price, giftItem.Count, showPlus);
    }
}


/// <summary>
/// The five-slot variant: Pos_1 to Pos_5.
/// </summary>
public class VC_GiftPackageItem_5 
    : VC_GiftPackageItem {
    RectTransform thisRectTransform = null;

    private const string GIFT_ITEM_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_BagItem";

    List<Vector3> pos = new List<Vector3>();
    List<Vector3> sacle = new List<Vector3>();

    void Inital() {
        thisRectTransform = transform.GetComponent<RectTransform>();

        pos.Add(transform.FindChildRecursive("Pos_1").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_2").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_3").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_4").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_5").localPosition);

        sacle.Add(transform.FindChildRecursive("Pos_1").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_2").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_3").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_4").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_5").localScale);

    }

    /// <summary>
    /// Gifts.Count must be at most 5, and gift i uses the position and scale of Pos_(i+1).
    /// </summary>
    public void RefreshGiftPackage(NewGiftBag activityStore) {
        Inital();

        for (int i = 0; i < activityStore.Gifts.Count; i++) {

            InstanceGiftItem(activityStore.Gifts[i], pos[i], "0", sacle[i]); 
        }
    }

    void InstanceGiftItem(Pk2Proto.GiftItem giftItem, Vector3 local_pos, string price, Vector3 myscale, bool showPlus = false) {
        GameObject go_gift_items_prefab = ResourceManager.Instance.Load<GameObject>(GIFT_ITEM_PREFAB);
        
        GameObject go = GameObject.Instantiate(go_gift_items_prefab, thisRectTransform);
        go.transform.localPosition = local_pos;
        go.transform.localScale = myscale;

        VC_BagItem vcBagItem = go.GetComponent<VC_BagItem>();

        vcBagItem.SetParams(giftItem.ItemId, price, giftItem.Count, showPlus);
    }
}


/// <summary>
/// The six-slot variant: Pos_1 to Pos_6.
/// </summary>
public class VC_GiftPackageItem_6 
    : VC_GiftPackageItem {
    
    RectTransform thisRectTransform = null;

    private const string GIFT_ITEM_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_BagItem";

    List<Vector3> pos = new List<Vector3>();
    List<Vector3> sacle = new List<Vector3>();

    /// <summary>
    /// Reads the six slot positions, then the six scales, by child name. A missing Pos_ child
    /// throws before any item is created.
    /// </summary>
    void Inital() {
        thisRectTransform = transform.GetComponent<RectTransform>();


        pos.Add(transform.FindChildRecursive("Pos_1").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_2").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_3").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_4").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_5").localPosition);
        pos.Add(transform.FindChildRecursive("Pos_6").localPosition);

        sacle.Add(transform.FindChildRecursive("Pos_1").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_2").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_3").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_4").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_5").localScale);
        sacle.Add(transform.FindChildRecursive("Pos_6").localScale);
    }

    /// <summary>
    /// Gifts.Count must be at most 6. Fewer gifts leave the later slots empty.
    /// </summary>
    public void RefreshGiftPackage(NewGiftBag activityStore) {
        Inital();
        for (int i = 0; i < activityStore.Gifts.Count; i++) {

            InstanceGiftItem(activityStore.Gifts[i], pos[i], "0", sacle[i]); 
        }
    }

    void InstanceGiftItem(Pk2Proto.GiftItem giftItem, Vector3 local_pos, string price, Vector3 myscale, bool showPlus = false) {
        GameObject go_gift_items_prefab = ResourceManager.Instance.Load<GameObject>(GIFT_ITEM_PREFAB);
        // Instantiating with thisRectTransform as parent keeps the following local position and
        // scale relative to this panel.
        GameObject go = GameObject.Instantiate(go_gift_items_prefab, thisRectTransform);
        go.transform.localPosition = local_pos;
        go.transform.localScale = myscale;
        VC_BagItem vcBagItem = go.GetComponent<VC_BagItem>();

        vcBagItem.SetParams(giftItem.ItemId, price, giftItem.Count, showPlus);
    }

}
