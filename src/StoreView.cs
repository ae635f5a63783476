/*
 * Drives a shop screen with several sections. On first initialization it finds each section panel
 * under its own transform, registers each one as an IStoreView, and takes the store data held by
 * StoreManager. It also splits the item store into ball and glove lists. ShowShoppingItem switches
 * between sections: it records CurrentPart, copies that section's protobuf data into a list and
 * calls a Refresh method, which tells every registered panel the chosen part and then reuses or
 * instantiates one item view per data entry. Server replies arrive through ReciveMessage, which
 * updates the daily store or chest contents and opens the reward panel after a successful
 * purchase.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class StoreView : ViewComponetBase
{
    public const string SHOPPING_ITEM_BUTTON_PATH = "UIPrefab/ViewComponet/Store/VC_ShoppingItemButton";
    public const string SHOPPING_ITEM_PATH = "UIPrefab/ViewComponet/Store/VC_ShoppingItem";
    public const string GIF_PACK_ITEM_PATH = "UIPrefab/ViewComponet/Store/VC_GiftPackItem";
    public const string ORDINARY_CHEST_PATH = "UIPrefab/ViewComponet/Store/VC_OrdinaryGood";
    public const string ORDINARY_BALL_PATH = "UIPrefab/ViewComponet/Store/VC_Ball";
    public const string GEM_PACK_PATH = "UIPrefab/ViewComponet/Store/VC_GemPack";
    public const string GOLD_PACK_PATH = "UIPrefab/ViewComponet/Store/VC_GoldPack";

    /// <summary>
    /// Menu size that selects the layout in RefreshMenuBtn: exactly this many buttons map to parts
    /// starting at (StorePart)0, while any other count starts at (StorePart)1.
    /// </summary>
    private const int STORE_ITEM_COUNT = 7;

    /// <summary>
    /// Section last passed to ShowShoppingItem. Purchase replies redraw this section, and InitView
    /// and RefreshStore push it to the menu buttons.
    /// </summary>
    public StorePart CurrentPart;

    /// <summary>
    /// Filled only by RefreshMenuBtn. Each button is given this same list instance through
    /// SetParams.
    /// </summary>
    private List<ShoppingItemButton> shoppingItemButtons = new List<ShoppingItemButton>();
    /// <summary>
    /// Section panels in registration order. Every Refresh method calls OnOtherShow on each of them
    /// with the chosen part.
    /// </summary>
    private List<IStoreView> viewList = new List<IStoreView>();
    private Text StoreName;
    private RectTransform menuBtn;

    /// <summary>
    /// Per-section caches of instantiated item views, searched by id so that repeated refreshes
    /// reuse the same objects instead of instantiating new ones.
    /// </summary>
    private List<VC_GoldPack> VC_GoldList = new List<VC_GoldPack>();
    private List<VC_GemPack> VC_GemList = new List<VC_GemPack>();
    private List<VC_Ball> VC_GlovesList = new List<VC_Ball>();
    private List<VC_Ball> VC_BallList = new List<VC_Ball>();
    private List<VC_OrdinaryGood> ChestItemList = new List<VC_OrdinaryGood>();
    private List<ShoppingItem> ShoppingItemList = new List<ShoppingItem>();
    /// <summary>
    /// Contents from the latest successful gift bag or chest purchase reply. The list is cleared
    /// and refilled on each success and left unchanged on failure.
    /// </summary>
    private List<ChestContent> chestList = new List<ChestContent>();
    /// <summary>
    /// Guards Intial so that InitView runs once for the lifetime of this component.
    /// </summary>
    private bool inited;

    private Button exitBtn;

    #region 每日商店
    //每日商店
    private Transform dailyStore;
    private RectTransform dailyStoreContent;
    private DailyStore dailyStoreData;
    private GameObject ShoppingItemPrefab;
    #endregion

    #region 大礼包
    private RectTransform BigGiftStoreContent;
    private GameObject GiftPackItemPrefab;
    private ActivityStoreMsg activityStoreData;
    #endregion

    #region 普通宝箱
    private RectTransform OrdinaryStoreContent;
    private GameObject OrdinaryItemPrefab;
    private ChestStoreMsg chestStoreData;
    #endregion

    #region 球具商店
    private RectTransform BallStoreContent;
    private GameObject BallItemPrefab;
    private ItemStoreMsg itemStoreData;
    /// <summary>
    /// Built by DataHandler from the item store during InitView. The ball and glove sections draw
    /// from these lists, not from the raw message.
    /// </summary>
    private List<ISItemData> BallDatas;
    #endregion

    #region 手套商店
    private RectTransform GlovesStoreContent;
    private GameObject GlovesItemPrefab;
    private List<ISItemData> GlovesDatas;
    #endregion

    #region 钻石商店
    private RectTransform GemStoreContent;
    private GameObject GemItemPrefab;
    private DiamondStoreMsg diamaondStoreData;
    #endregion

    #region 金币商店
    private RectTransform GoldStoreContent;
    private GameObject GoldItemPrefab;
    private CoinStoreMsg coinStoreData;
    /// <summary>
    /// Holds the same StoreManager object as coinStoreData. The gold section reads its pack list
    /// from this field.
    /// </summary>
    private CoinStoreMsg GoldStoreData;
    #endregion

    #region 奖励展示界面
    private RewardView rewardView;
    private GameObject RewarViewObject;
    #endregion
    
    #region 提示界面
    private GameObject TipViewObject;
    private TipView tipViewScript;
    #endregion

    #region 装备属性显示界面
    private GameObject attributeViewObject;
    private StoreSingleEquipAttributeShow attributeViewScript;
    #endregion

    #region 装备 PK数据显示
    private GameObject attributePKViewObject;
    #endregion

    GameObject shoppingItemBtn;

    List<VC_GiftPackItem> giftPackList;

    /// <summary>
    /// The view tree is built only while inited is false, and it is set once the view is built,
    /// so later calls do not add listeners and views again.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial();
        if(!inited)
        {
            InitView();
            inited = true;
        }
    }

    /// <summary>
    /// Builds the view once. It hides the popups, takes the store data, splits the item data, then
    /// finds each section panel and its Content parent and loads the item prefabs, and finally
    /// shows CurrentPart. The split must come before ShowShoppingItem, because the ball and glove
    /// sections draw from BallDatas and GlovesDatas.
    /// </summary>
    void InitView()
    {
        attributeViewObject = transform.FindChildRecursive("StoreSingleEquipAttributeShow").gameObject;
        attributeViewScript = attributeViewObject.GetComponent<StoreSingleEquipAttributeShow>();
        // The popups start hidden; ShowEquipAttrInfo, ShowReward and ShowTip activate them on
        // demand.
        attributeViewObject.SetActive(false);
        attributePKViewObject = transform.FindChildRecursive("AttributePKView").gameObject;
        attributePKViewObject.SetActive(false);
        RewarViewObject = transform.FindChildRecursive("RewardView").gameObject;
        rewardView = RewarViewObject.transform.GetComponent<RewardView>();
        RewarViewObject.SetActive(false);
        TipViewObject = transform.FindChildRecursive("TipView").gameObject;
        tipViewScript = TipViewObject.transform.GetComponent<TipView>();
        TipViewObject.SetActive(false);
        // These fields hold references to the StoreManager objects, so changes made later through
        // StoreManager, as in BuyDailyEquipHandler, are seen through these fields too.
        dailyStoreData = StoreManager.Instance.dailyStoreData;
        chestStoreData = StoreManager.Instance.chestStoreData;
        itemStoreData = StoreManager.Instance.itemStoreData;
        coinStoreData = StoreManager.Instance.coinStoreData;
        diamaondStoreData = StoreManager.Instance.diamondStoreData;
        GoldStoreData = StoreManager.Instance.coinStoreData;
        DataHandler(itemStoreData);
        // With no activity gift bags the view opens on the daily store; otherwise CurrentPart
        // keeps the value it already had.
        if (activityStoreData != null && activityStoreData.GiftBags.Count > 0)
        {

        }
        else
        {
            CurrentPart = StorePart.DailyStore;
        }
        menuBtn = transform.FindChildRecursive("ShoppingMenuBtns") as RectTransform;
        StoreName = transform.FindChildRecursive("StoreName").GetComponent<Text>();
        exitBtn = transform.FindChildRecursive("ExitBtn").GetComponent<Button>();
        // Leaving the store switches back to the main view by its path.
        exitBtn.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
        });

        // RefreshMenuBtn instantiates this prefab under menuBtn, and both are set in this method,
        // so menus can only be built after InitView has run.
        shoppingItemBtn = ResourceManager.Instance.Load<GameObject>(SHOPPING_ITEM_BUTTON_PATH);
        #region 每日商店
        var dailystore = transform.FindChildRecursive("DailyStore");
        TheDailyStore dailyStore = dailystore.GetComponent<TheDailyStore>();
        // Skipped if the daily store message has no Equip entry, as RefreshDailyStore also guards
        // that case.
        if (dailyStoreData.Equip != null)
            dailyStore.SetParams(StorePart.DailyStore, dailyStoreData.Equip.LastRefreshTime, dailyStoreData.Config.RefreshTime);

        // Every panel is registered whether or not it has data, so each one takes part in
        // OnOtherShow switching.
        viewList.Add(dailyStore);
        dailyStoreContent = dailystore.FindChildRecursive("Content") as RectTransform;
        ShoppingItemPrefab = ResourceManager.Instance.Load<GameObject>(SHOPPING_ITEM_PATH);
        #endregion

        #region 大礼包
        var bigPackview = transform.FindChildRecursive("BigGiftPackView");
        BigGiftPack bigGiftPack = bigPackview.GetComponent<BigGiftPack>();
        viewList.Add(bigGiftPack);
        BigGiftStoreContent = bigPackview.FindChildRecursive("Content") as RectTransform;
        GiftPackItemPrefab = ResourceManager.Instance.Load<GameObject>(GIF_PACK_ITEM_PATH);
        #endregion

        #region 普通宝箱
        var chestStore = transform.FindChildRecursive("ChestStore");
        ChestStore chest = chestStore.GetComponent<ChestStore>();
        viewList.Add(chest);
        OrdinaryStoreContent = chestStore.FindChildRecursive("Content") as RectTransform;
        OrdinaryItemPrefab = ResourceManager.Instance.Load<GameObject>(ORDINARY_CHEST_PATH);
        #endregion

        #region 球具商城
        var ballStore = transform.FindChildRecursive("BallStore");
        BallStore ball = ballStore.GetComponent<BallStore>();
        viewList.Add(ball);
        // The ball, gloves, gem and gold panels get their part here. The daily panel gets its part
        // only through SetParams, and only when Equip exists.
        ball.SetParams(StorePart.BallStore);
        BallStoreContent = ballStore.FindChildRecursive("Content") as RectTransform;
        BallItemPrefab = ResourceManager.Instance.Load<GameObject>(ORDINARY_BALL_PATH);
        #endregion

        #region 手套商城
        var glovesStore = transform.FindChildRecursive("GlovesStore");
        GlovesStore gloves = glovesStore.GetComponent<GlovesStore>();
        viewList.Add(gloves);
        gloves.SetParams(StorePart.GlovesStore);
        // The gloves section loads no prefab of its own; RefreshGlovesStore instantiates the ball
        // item prefab under this Content.
        GlovesStoreContent = glovesStore.FindChildRecursive("Content") as RectTransform;
        #endregion

        #region 钻石界面
        var gemStore = transform.FindChildRecursive("GemStore");
        GemStore gem = gemStore.GetComponent<GemStore>();
        viewList.Add(gem);
        gem.SetParams(StorePart.GemStore);
        GemStoreContent = gemStore.FindChildRecursive("Content") as RectTransform;
        GemItemPrefab = ResourceManager.Instance.Load<GameObject>(GEM_PACK_PATH);
        #endregion

        #region 金币界面
        var goldStore = transform.FindChildRecursive("GoldStore");
        GoldStore gold = goldStore.GetComponent<GoldStore>();
        viewList.Add(gold);
        gold.SetParams(StorePart.GoldStore);
        GoldStoreContent = goldStore.FindChildRecursive("Content") as RectTransform;
        GoldItemPrefab = ResourceManager.Instance.Load<GameObject>(GOLD_PACK_PATH);
        #endregion
        // shoppingItemButtons is filled only by RefreshMenuBtn, so this loop does nothing unless
        // menu buttons already exist at this point.
        for (int i = 0; i < shoppingItemButtons.Count; i++)
        {
            shoppingItemButtons[i].OtherClicked(CurrentPart);
        }

        ShowShoppingItem(CurrentPart);
    }

    /// <summary>
    /// Rebuilds the section menu. It destroys the old button objects and drops their references,
    /// then instantiates menuCount new buttons under menuBtn. Each new button is bound to one part
    /// and to ShowShoppingItem as its click callback.
    /// </summary>
    public void RefreshMenuBtn(int menuCount)
    {
        //清空Btns上的button
        for (int i = menuBtn.childCount - 1; i >= 0; i--)
        {
            // Destroy takes effect at the end of the frame, so the Clear below is what removes the
            // old buttons from the list at once.
            Destroy(menuBtn.GetChild(i).gameObject);
        }
        shoppingItemButtons.Clear();
        // Example: a menuCount of 7 gives parts 0 to 6, while a menuCount of 6 gives parts 1 to 6
        // and leaves out (StorePart)0.
        if (menuCount == STORE_ITEM_COUNT)
        {
            for (int i = 0; i < menuCount; i++)
            {
                // Passing false keeps the prefab's local layout values instead of its world
                // position.
                var go = Instantiate(shoppingItemBtn, menuBtn, false);
                var ss = go.GetComponent<ShoppingItemButton>();
                shoppingItemButtons.Add(ss);
                StorePart currentStorePart = (StorePart)i;
                ss.SetParams(shoppingItemButtons, currentStorePart, ShowShoppingItem);
            }
        }
        else
        {
            for (int i = 0; i < menuCount; i++)
            {
                var go = Instantiate(shoppingItemBtn, menuBtn, false);
                var ss = go.GetComponent<ShoppingItemButton>();
                shoppingItemButtons.Add(ss);
                StorePart currentStorePart = (StorePart)(i + 1);
                ss.SetParams(shoppingItemButtons, currentStorePart, ShowShoppingItem);
            }
        }
    }

    /// <summary>
    /// Pushes CurrentPart to each menu button without redrawing any section content.
    /// </summary>
    public void RefreshStore()
    {
        for (int i = 0; i < shoppingItemButtons.Count; i++)
        {
            shoppingItemButtons[i].OtherClicked(CurrentPart);
        }

    }

    /// <summary>
    /// Copies the repeated ItemsData into a list and sorts each entry by the part of the equipment
    /// found for its ItemId. Balls go to BallDatas, gloves go to GlovesDatas, and entries of any
    /// other part are dropped. Both lists are replaced on every call, so they hold only the message
    /// passed in.
    /// </summary>
    private void DataHandler(ItemStoreMsg data)
    {
        #region 初始化
        BallDatas = new List<ISItemData>();
        GlovesDatas = new List<ISItemData>();
        #endregion

        List<ISItemData> datas = new List<ISItemData>();
        foreach (var v in data.ItemsData)
        {
            datas.Add(v);
        }

        for (int i = 0; i < datas.Count; i++)
        {
            Equipment equipment = EquipManager.Instance.GetEquipment(datas[i].ItemId);
            if (equipment.part == Part.Ball)
            {
                BallDatas.Add(datas[i]);
            }

            if (equipment.part == Part.Gloves)
            {
                GlovesDatas.Add(datas[i]);
            }
        }
    }



    /// <summary>
    /// Records the part first, so CurrentPart changes even for parts that have no case. It then
    /// copies that section's repeated protobuf field into a List and hands it to the matching
    /// Refresh method.
    /// </summary>
    public void ShowShoppingItem(StorePart part)
    {
        CurrentPart = part;
        switch (part)
        {
            case StorePart.DailyStore:
                RefreshDailyStore(dailyStoreData, part);
                break;
            case StorePart.TreasureBox:
                #region 服务端结构不同 2017/8/2
                // The data is copied into a List because the Refresh methods take List parameters,
                // not the repeated field.
                List<ChSChestData> chestsData = new List<ChSChestData>();
                foreach (var v in chestStoreData.ChestsData)
                {
                    chestsData.Add(v);
                }
                RefreshChestStore(chestsData, part);
                #endregion
                break;
            case StorePart.BallStore:
                //点击球具界面按钮
                #region 服务端结构不同 2017/8/2
                RefreshBallStore(BallDatas, part);
                #endregion
                break;
            case StorePart.GlovesStore:
                //点击手套界面按钮
                RefreshGlovesStore(GlovesDatas, part);
                break;
            case StorePart.GemStore:
                //点击钻石界面按钮
                #region 服务端结构不同 2017/8/2
                List<DiSDiamondPackData> diasDatas = new List<DiSDiamondPackData>();
                foreach (var item in diamaondStoreData.DiamondPacksData)
                {
                    diasDatas.Add(item);
                }
                RefreshGemStore(diasDatas, part);
                #endregion
                break;
            case StorePart.GoldStore:
                //点击金币界面按钮
                #region 服务端结构不同 2017/8/2
                List<CoSCoinPackData> coinPacksData = new List<CoSCoinPackData>();
                foreach (var item in GoldStoreData.CoinPacksData)
                {
                    coinPacksData.Add(item);
                }
                RefreshGoldStore(coinPacksData, part);
                #endregion
                break;
            // Any other part only updates CurrentPart; no panel is switched and no content is
            // drawn.
            default:
                break;
        }
    }

    /// <summary>
    /// Activates the gold panel through the panel list, then keeps one VC_GoldPack per CoinPackId.
    /// An id seen before reuses its view, a new id gets a view instantiated under GoldStoreContent,
    /// and every matched view receives the latest data. Example: packs 1 and 2 on the first call
    /// create two views, and a later call with 1, 2 and 3 updates those two and creates one more.
    /// Views whose id is missing from a later call are left as they are.
    /// </summary>
    void RefreshGoldStore(List<CoSCoinPackData> datas, StorePart part)
    {
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].OnOtherShow(part);
        }

        // Panels are switched before this check, so a null list still shows the gold section, but
        // without updating its items.
        if (datas == null)
            return;

        for (int i = 0; i < datas.Count; i++)
        {
            VC_GoldPack packView = VC_GoldList.Find(o => o.PackId == datas[i].CoinPackId);
            if (packView == null)
            {
                var ins = Instantiate(GoldItemPrefab, GoldStoreContent);
                packView = ins.GetComponent<VC_GoldPack>();
                VC_GoldList.Add(packView);
            }
            packView.SetParams(datas[i]);
        }
    }

    /// <summary>
    /// Uses the same reuse-by-id scheme as the gold section, keyed on DiamondPackId and parented
    /// under GemStoreContent.
    /// </summary>
    void RefreshGemStore(List<DiSDiamondPackData> datas, StorePart part)
    {
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].OnOtherShow(part);
        }

        if (datas == null)
            return;

        for (int i = 0; i < datas.Count; i++)
        {
            VC_GemPack packView = VC_GemList.Find(o => o.PackId == datas[i].DiamondPackId);
            if (packView == null)
            {
                var ins = Instantiate(GemItemPrefab, GemStoreContent);
                packView = ins.GetComponent<VC_GemPack>();
                VC_GemList.Add(packView);
            }
            packView.SetParams(datas[i]);
        }
    }

    /// <summary>
    /// Uses the same reuse-by-id scheme keyed on ItemId. The ball item prefab is placed under
    /// GlovesStoreContent with its own cache, so a glove view is never shared with the ball
    /// section.
    /// </summary>
    void RefreshGlovesStore(List<ISItemData> datas, StorePart part)
    {
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].OnOtherShow(part);
        }

        if (datas == null)
            return;

        for (int i = 0; i < datas.Count; i++)
        {
            VC_Ball ballView = VC_GlovesList.Find(o => o.ItemId == datas[i].ItemId);
            if (ballView == null)
            {
                var ins = Instantiate(BallItemPrefab, GlovesStoreContent);
                ballView = ins.GetComponent<VC_Ball>();
                VC_GlovesList.Add(ballView);
            }
            ballView.SetParams(datas[i]);
        }
    }

    /// <summary>
    /// Ball section counterpart of the gloves refresh, caching its views in VC_BallList under
    /// BallStoreContent.
    /// </summary>
    void RefreshBallStore(List<ISItemData> datas, StorePart part)
    {
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].OnOtherShow(part);
        }

        if (datas == null)
            return;

        for (int i = 0; i < BallDatas.Count; i++)
        {
            VC_Ball ballView = VC_BallList.Find(o => o.ItemId == datas[i].ItemId);
            if (ballView == null)
            {
                var ins = Instantiate(BallItemPrefab, BallStoreContent);
                ballView = ins.GetComponent<VC_Ball>();
                VC_BallList.Add(ballView);
            }
            ballView.SetParams(datas[i]);
        }
    }

    /// <summary>
    /// Switches to the chest panel. The chest data is only checked for null here, and no item views
    /// are created.
    /// </summary>
    public void RefreshChestStore(List<ChSChestData> datas, StorePart part)
    {
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].OnOtherShow(part);
        }

        if (datas == null)
            return;
    }

    /// <summary>
    /// Gift bag counterpart of the reuse-by-id scheme, keyed on Id; each item also receives the
    /// whole giftPackList.
    /// </summary>
    void RefreshBigGiftStore(List<GiftBag> giftBagList, StorePart part)
    {
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].OnOtherShow(part);
        }

        // Creates the cache on first use.
        if (giftPackList == null)
        {
            giftPackList = new List<VC_GiftPackItem>();
            giftPackList.Clear();
        }

        for (int i = 0; i < giftBagList.Count; i++)
        {
            VC_GiftPackItem giPackItem = giftPackList.Find(o => o.id == giftBagList[i].Id);
            if (giPackItem == null)
            {
                var ins = Instantiate(GiftPackItemPrefab, BigGiftStoreContent);
                giPackItem = ins.GetComponent<VC_GiftPackItem>();
                giftPackList.Add(giPackItem);
            }
            giPackItem.SetParams(giftBagList[i], giftPackList);
        }
    }

    /// <summary>
    /// Shows the three daily offers (common, rare and epic), each with its own equipment id, price
    /// and bought count. For each offer it finds an existing ShoppingItem by equipID or
    /// instantiates one under dailyStoreContent. It returns before touching any panel when Equip is
    /// null, so the daily panel is not activated in that case. Unlike the other sections, panels
    /// are switched only after the items are filled.
    /// </summary>
    public void RefreshDailyStore(DailyStore datas, StorePart part)
    {
        if (datas.Equip == null)
            return;
        if (ShoppingItemList == null)
        {
            ShoppingItemList = new List<ShoppingItem>();
            ShoppingItemList.Clear();
        }
        ShoppingItem item = ShoppingItemList.Find(o => o.equipID == datas.Equip.CommonEquipId);
        if (item == null)
        {
            var ins = Instantiate(ShoppingItemPrefab, dailyStoreContent);
            item = ins.GetComponent<ShoppingItem>();
            ShoppingItemList.Add(item);
        }
        // The equipment details come from EquipManager by id; the message carries only the id, the
        // price and the count.
        Equipment equipment = EquipManager.Instance.GetEquipment(datas.Equip.CommonEquipId);
        item.SetParams(equipment, datas.Equip.CommonPrice, datas.Equip.CommonShopedCount);

        ShoppingItem item2 = ShoppingItemList.Find(o => o.equipID == datas.Equip.RareEquipId);
        if (item2 == null)
        {
            var ins = Instantiate(ShoppingItemPrefab, dailyStoreContent);
            item2 = ins.GetComponent<ShoppingItem>();
            ShoppingItemList.Add(item2);
        }
        Equipment equipment2 = EquipManager.Instance.GetEquipment(datas.Equip.RareEquipId);
        item2.SetParams(equipment2, datas.Equip.RarePrice, datas.Equip.RareShopedCount);

        ShoppingItem item3 = ShoppingItemList.Find(o => o.equipID == datas.Equip.EpicEquipId);
        if (item3 == null)
        {
            var ins = Instantiate(ShoppingItemPrefab, dailyStoreContent);
            item3 = ins.GetComponent<ShoppingItem>();
            ShoppingItemList.Add(item3);
        }
        Equipment equipment3 = EquipManager.Instance.GetEquipment(datas.Equip.EpicEquipId);
        item3.SetParams(equipment3, datas.Equip.EpicPrice, datas.Equip.EpicShopedCount);


        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].OnOtherShow(part);
        }
    }

    /// <summary>
    /// Routes server replies by opcode after the base class has seen them. Gift bag and chest
    /// purchase replies only refill chestList, and the other opcodes go to the handler methods
    /// below.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpShopAsGiftBag:
                ASShopGiftBagMsg asResult = message as ASShopGiftBagMsg;
                // On failure chestList keeps its previous contents.
                if(asResult.Succeeded)
                {
                    chestList.Clear();
                    foreach (ChestContent item in asResult.GiftChestsContent)
                    {
                        chestList.Add(item);
                    }
                }
                break;
            case OPCODE_GAME.OpBuyEquip:
                BuyDailyEquipHandler(message);
                break;
            case OPCODE_GAME.OpShopChsChest:
                ChSShopChestMsg chsResult = message as ChSShopChestMsg;
                if (chsResult.Succeeded)
                {
                    chestList.Clear();
                    foreach (var item in chsResult.Contents)
                    {
                        chestList.Add(item);
                    }
                }
                break;

            case OPCODE_GAME.OpShopIsItem:
                BuyItemHandler(message);
                break;

            case OPCODE_GAME.OpShopCosCoin:
                BuyCoinPackHandler(message);
                break;
            case OPCODE_GAME.OpShopDisDiamond:
                BuyDaimondPackHandler(message);
                break;
            case OPCODE_GAME.OpDailyStore:
                RefreshDailyStoreHandler(message);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Stores the new message in StoreManager and in the local field so that both refer to one
    /// object, which BuyDailyEquipHandler relies on when it raises counts through StoreManager. It
    /// then redraws the daily offers.
    /// </summary>
    private void RefreshDailyStoreHandler(IMessage message)
    {
        DailyStore dailystore = message as DailyStore;
        StoreManager.Instance.dailyStoreData = dailystore;
        dailyStoreData = dailystore;
        RefreshDailyStore(dailyStoreData, StorePart.DailyStore);
    }

    /// <summary>
    /// On success this opens the reward panel for the bought diamond pack; a failed reply changes
    /// nothing.
    /// </summary>
    private void BuyDaimondPackHandler(IMessage message)
    {
        DiSShopDiamondPackMsg result = message as DiSShopDiamondPackMsg;
        if(result.Succeeded)
        {
            ShowReward(StorePart.GemStore, result.DiamondPackId, null);
        }
    }

    private void BuyCoinPackHandler(IMessage message)
    {
        CoSShopCoinPackMsg result = message as CoSShopCoinPackMsg;
        if(result.Succeeded)
        {
            ShowReward(StorePart.GoldStore, result.CoinPackId, null);
        }
    }

    /// <summary>
    /// Item purchases are reported under the ball section whatever the bought item's part is.
    /// </summary>
    private void BuyItemHandler(IMessage message)
    {
        Pk2Proto.ISShopItemMsg result = message as ISShopItemMsg;
        if(result.Succeeded)
        {
            ShowReward(StorePart.BallStore, result.ItemId, null);
        }
    }
    /// <summary>
    /// 购买商品返回消息
    /// </summary>
    /// <param name="message"></param>
    private void BuyDailyEquipHandler(IMessage message)
    {
        BuyEquip result = message as BuyEquip;
        if (result.IsSucceed)
        {
            // Each tier is matched separately, so if two tiers share an id, both counts go up by
            // one. The counts are raised on the StoreManager object, which is the object
            // dailyStoreData refers to, and ShowShoppingItem then redraws the open section.
            if (result.Id == dailyStoreData.Equip.RareEquipId)
            {
                StoreManager.Instance.dailyStoreData.Equip.RareShopedCount += 1;
            }
            if (result.Id == dailyStoreData.Equip.CommonEquipId)
            {
                StoreManager.Instance.dailyStoreData.Equip.CommonShopedCount += 1;
            }

            if (result.Id == dailyStoreData.Equip.EpicEquipId)
            {
                StoreManager.Instance.dailyStoreData.Equip.EpicShopedCount += 1;
            }
            ShowReward(StorePart.DailyStore, result.Id, null);
            ShowShoppingItem(CurrentPart);
        }
    }

    /// <summary>
    /// Activates the attribute popup before calling Show on its script.
    /// </summary>
    public void ShowEquipAttrInfo(uint id, int price, int remainCount)
    {
        attributeViewObject.SetActive(true);
        attributeViewScript.Show(id, price, remainCount);
    }

    public void ShowEquipAttrPKInfo(uint id, int price, int remainCount)
    {
        attributePKViewObject.SetActive(true);
    }

    public void ShowReward(StorePart part, uint id, List<ChestContent> list)
    {
        RewarViewObject.SetActive(true);
    }

    public void CloseRewardView(StorePart part, uint id)
    {
        RewarViewObject.SetActive(false);
    }

    /// <summary>
    /// Shows the tip popup and passes the handler on with a fixed false as the last argument.
    /// </summary>
    public void ShowTip(TipType type, StorePart part, Action<bool> handler)
    {
        TipViewObject.SetActive(true);
        tipViewScript.SetParams(type, part, handler, false);
    }

    /// <summary>
    /// Works like RefreshStore but takes an explicit part, and it does not change CurrentPart.
    /// </summary>
    public void UpdataMenu(StorePart part)
    {
        for (int i = 0; i < shoppingItemButtons.Count; i++)
        {
            shoppingItemButtons[i].OtherClicked(part);
        }
    }
}
