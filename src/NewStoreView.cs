/*
 * Runs a Unity store screen with five tabs: discount offers, chests, items, gem and coin packs,
 * and activity gift packs. Intial finds every widget by child name, wires the tab buttons, builds
 * the discount tab as the default, and can then jump to a tab passed in paras. Each refresh method
 * calls OnOtherShow on every panel in viewList, destroys the prefab instances it spawned earlier,
 * and instantiates new ones from StoreManager data. ReciveMessage turns server replies into
 * rebuilt tabs, reward windows and chest-opening chains. The activity tab is a paged carousel
 * indexed by the 1-based currentCount out of maxCount, and Update counts the shown pack's
 * remaining time down once per second through timehandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Debug = UnityEngine.Debug;
using Random = System.Random;
using Scrollbar = UnityEngine.UI.Scrollbar;
using Text = UnityEngine.UI.Text;


/// <summary>
/// Screen component whose state lives in its fields: Intial must run before any tab button or
/// message handler, because every widget reference below is filled in there.
/// </summary>
public class NewStoreView : ViewComponetBase
{
    /// <summary>
    /// Set when Intial opened a specific part through OpenView; the exit button then goes back in
    /// view history instead of switching to the main view.
    /// </summary>
    private bool isOpen;

    #region 预制体路径

    /// <summary>
    /// Resource paths handed to ResourceManager.Load; each refresh loads the prefab again and
    /// instantiates it under the matching content transform.
    /// </summary>
    private const string CHEST_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_ShoppingChest";
    private const string DISCOUNT_ITEM_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_DiscountItem";
    private const string FREE_CHEST_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_FreeChest";
    private const string LEAGUE_CHEST_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_LeagueChest";
    private const string GEM_PACK_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_GemPack";
    private const string GIFT_PACKAGE_PREFAB_2 = "UIPrefab/ViewComponet/Store/NewStore/VC_GiftPackageItem_2";
    private const string GIFT_PACKAGE_PREFAB_3 = "UIPrefab/ViewComponet/Store/NewStore/VC_GiftPackageItem_3";
    private const string GIFT_PACKAGE_PREFAB_4 = "UIPrefab/ViewComponet/Store/NewStore/VC_GiftPackageItem_4";
    private const string GIFT_PACKAGE_PREFAB_5 = "UIPrefab/ViewComponet/Store/NewStore/VC_GiftPackageItem_5";
    private const string GIFT_PACKAGE_PREFAB_6 = "UIPrefab/ViewComponet/Store/NewStore/VC_GiftPackageItem_6";
    /// <summary>
    /// Used in place of the plain gem pack prefab for the first gem pack while
    /// StoreManager.removeadschoice is false.
    /// </summary>
    private const string GEM_PACK_PREFAB_ADS = "UIPrefab/ViewComponet/Store/NewStore/VC_ads";
    private const string ITEM_SHOPPING_PREFAB = "UIPrefab/ViewComponet/Store/NewStore/VC_ItemShopping";
    private const string OPEN_CHEST_SHOW_PREFAB = "UIPrefab/ViewComponet/OpenChestShow";

    #endregion

    #region 成员变量

    /// <summary>
    /// Queue of chest contents to open in sequence; boxIndex (clickFun) and openedChestCount
    /// (OpenChest) index into it, and each new purchase clears it first.
    /// </summary>
    private List<Pk2Proto.ChestContent> chestList = new List<Pk2Proto.ChestContent>();
    /// <summary>
    /// Selection highlight objects of all five tabs, including Activity; every tab switch hides
    /// them all before showing the chosen one.
    /// </summary>
    private List<GameObject> ButtonList = new List<GameObject>();
    /// <summary>
    /// Label texts of only four tabs; the Activity label is left out so it can be colored orange
    /// while the other labels are reset to blue.
    /// </summary>
    private List<Text> ButtonTextList = new List<Text>();
    /// <summary>
    /// The five panel components in the order chest, item, gem, discount, activity; a refresh
    /// notifies each one which StorePart is now shown.
    /// </summary>
    private List<IStoreView> viewList = new List<IStoreView>();
    /// <summary>
    /// Fraction of the remaining distance MoveActivityStore covers each frame; at 0.3 a move from 0
    /// to 1 passes 0.3, 0.51, 0.657 and so on.
    /// </summary>
    public float moveSpeed = 0.3f;
    //蓝字颜色
    private Color BlueColor = new Color(18f/255f, 89f/255f, 157f/255f, 1);
	//橙色字体颜色
    private Color OrangeColor = new Color(248/255f, 95 / 255f, 2 / 255f,1);
    /// <summary>
    /// Gift pack views built by refreshActivityStore under ActivityContent; its count becomes
    /// maxCount, and disposeAS destroys them.
    /// </summary>
    private List<VC_GiftPackageItem> package_items = new List<VC_GiftPackageItem>();//活动礼包

    //部分区域位置
    RectTransform ChestOpen;

    /// <summary>
    /// Filled by refreshChestStore with the tile of chest 31101, which MengXinGuide points the
    /// finger at.
    /// </summary>
    RectTransform mengxinGuideChest;//宝箱指南
    bool is_inguide = false;
    ScrollRect chestScrollbar;

    #region 页面区分部分变量

    /// <summary>
    /// True only while the item tab is shown; a successful item purchase rebuilds the item list
    /// only in that case.
    /// </summary>
    bool IsItemStore = false;
    //打折服务器通知
    Button DiscountBtn;
    GameObject DiscountSelect;
    //宝箱按钮
    Button ChestBtn;
    GameObject ChestSelect;
    //道具商店
    Button ItemBtn;
    GameObject ItemSelect;
    //宝石金币商店
    Button GoldBtn;
    GameObject GoldSelect;
    //活动商店
    Button ActivityBtn;
    GameObject ActivitySelect;
    Text DiscountBtnText;
    Text ChestBtnText;
    Text ItemBtnText;
    Text GoldBtnText;
    Text ActivityBtnText;
    RectTransform ChestSotre;//宝箱
    RectTransform chestContent;
    RectTransform GemAndCoinStore;//金币宝石
    RectTransform GemAndCoinContent;
    RectTransform ItemStore;//道具
    RectTransform ItemContent;
    RectTransform DiscountStore;//打折
    RectTransform DiscountContent;
    RectTransform ActicityStore;//活动
    RectTransform ActivityContent;

    #endregion

    Button exitButton;
    public Text diamondCount;
    //自己的货币（宝石 金币）
    CoinAndDiamondPanel coinAndDiamondPanel;

    Scrollbar gem_store_bar;
    Scrollbar chest_store_bar;
    Scrollbar skill_store_bar;
    RectTransform chestViewPort;
    RectTransform itemViewPort;
    ScrollRect itemScrollbar;
    //活动
    Text ActivityTitle;

    Button ActivityBuyButton;
    Text priceText;
    Text falsePriceText;
    Text tipText;
    Text endTimeText;
    Text endTimeTipText;

    Button leftButton;
    Button rightButton;

    NewGiftBag showinGiftBag;
    /// <summary>
    /// Number of carousel pages, equal to the number of built gift pack views; 0 or 1 hides both
    /// arrows and makes the swipe methods return early.
    /// </summary>
    int maxCount;
    /// <summary>
    /// 1-based page of the shown pack, so showGiftBags[currentCount - 1] is the pack on screen;
    /// disposeAS resets it to 1.
    /// </summary>
    int currentCount;
    /// <summary>
    /// Packs backing the carousel; they are indexed with the same page number as package_items, so
    /// both lists are expected to keep the same order.
    /// </summary>
    List<Pk2Proto.NewGiftBag> showGiftBags;

    private Scrollbar activityScrollbar;
    private ScrollRect activityScrollRect;

    Text NoHaveActivityTip;
    private GameObject DailyPackMask;
    private Text DailyPackRemainTimeText;
    /// <summary>
    /// Set to null by SetStorePackageInfo; Update only ticks it while it is not null.
    /// </summary>
    private TimerHandler timeDailyhandler;
    private long remainTimeDaily;

    //宝箱部分
    ChestPanel chestPanel;
    List<GameObject> discountGameObjects = new List<GameObject>();

    /// <summary>
    /// Maps a chest's ChestLvId to its spawned tile, so the scroll coroutines can centre a
    /// requested chest and point at it; it is cleared on every rebuild.
    /// </summary>
    Dictionary<uint, RectTransform> chestStoreInfo = new Dictionary<uint, RectTransform>();

    /// <summary>
    /// Chest tiles spawned by the last refreshChestStore; each rebuild destroys them before
    /// spawning new ones.
    /// </summary>
    List<GameObject> chestGameObjects = new List<GameObject>();
    //道具部分
    Dictionary<uint, RectTransform> skillInfo = new Dictionary<uint, RectTransform>();

    List<GameObject> itemGameObjects = new List<GameObject>();
    //宝石部分
    List<GameObject> gemoGameObjects = new List<GameObject>();
    //奖励物品
    List<VC_GiftItem> giftItemList = new List<VC_GiftItem>();
    //提示界面
    GameObject TipViewObject;
    TipView tipViewScript;
    //奖励界面
    RewardView rewardView;
    GameObject RewarViewObject;
    //用于更新礼包倒计时的计时器
    TimerHandler timehandler;
    /// <summary>
    /// Seconds left on the shown pack, set from EndTime minus TimeHelper.utcNow and lowered by one
    /// on each Update tick.
    /// </summary>
    long remainTime;
    //背景图
    RawImage BackGroundRawImage;
    Camera Camera3D;

    /// <summary>
    /// Lets refreshDiscountStore skip rebuilding when it is only switching tabs; the server reply
    /// path passes refresh true and always rebuilds.
    /// </summary>
    bool discountStoreInited = false;
    /// <summary>
    /// Set after the first item list build; refreshItemStore(false) then only switches the tab.
    /// </summary>
    bool itemIsInited = false;
    /// <summary>
    /// After the first gem build, later calls without isFrash only scroll, either to the coin end
    /// or to the gem start.
    /// </summary>
    bool GemStoreInited = false;

    /// <summary>
    /// Time accumulator for the countdown; starting at 1 makes the first Update after a handler is
    /// set fire immediately instead of a second later.
    /// </summary>
    float timeTeb = 1;

    #endregion

    public NewStoreView()
    {

    }

    /// <summary>
    /// Intial expects paras[0] to be a StorePart when any paras are given; paras[1] and paras[2]
    /// have types that depend on that part, as handled at the end.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        // Caches the activity gift bags from StoreManager so a jump to the activity tab, and the
        // swipe methods, have a list to index.
        if (StoreManager.Instance.GetASPack().GiftBags.ToList() != null)
        {
            showGiftBags = StoreManager.Instance.GetASPack().GiftBags.ToList();
        }

        NoHaveActivityTip = CoordinateSysExt.FindChildRecursive(this.transform, "NoHaveActivityTip").GetComponent<Text>();
        NoHaveActivityTip.text = Singleton<TextManager>.Instance["TXT_00683"];
        NoHaveActivityTip.gameObject.SetActive(false);
        activityScrollbar = CoordinateSysExt.FindChildRecursive(this.transform, "ActivityScrollbarHorizontal").GetComponent<Scrollbar>();
        activityScrollRect = CoordinateSysExt.FindChildRecursive(this.transform, "PackagesScroll View").GetComponent<ScrollRect>();

        leftButton = CoordinateSysExt.FindChildRecursive(this.transform, "LeftButton").GetComponent<Button>();
        leftButton.onClick.AddListener(SwipeLeft);
        rightButton = CoordinateSysExt.FindChildRecursive(this.transform, "RightButton").GetComponent<Button>();
        rightButton.onClick.AddListener(SwipeRight);
        DailyPackMask = CoordinateSysExt.FindChildRecursive(this.transform, "DailyActivityMask").gameObject;
        DailyPackRemainTimeText = DailyPackMask.transform.Find("DailyPackRemainTimeText").GetComponent<Text>();
        DailyPackMask.SetActive(false);
        Camera3D = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
        BackGroundRawImage = CoordinateSysExt.FindChildRecursive(this.transform, "bg").GetComponent<RawImage>();
        // The background shows a blurred capture of the 3D back camera, taken once at
        // initialization.
        BackGroundRawImage.texture = Tool.GetACameraViewBlurTexture(Camera3D);
        exitButton = CoordinateSysExt.FindChildRecursive(this.transform, "ExitButton").GetComponent<Button>();
        // When the store was opened on a part, exit goes back; if the lottery flagged that it sent
        // the player here, its window is reopened and the flag cleared so this happens only once.
        exitButton.onClick.AddListener(() =>
        {
	        if (isOpen)
	        {
		        Singleton<ViewManager>.Instance.GoBack();
                if (LotteryManager.Instance.GotoStoreView)
			{
				Singleton<ViewManager>.Instance.OpenWindow("Lottery/Win_Lottery", true, LotteryType.Daimond);
				LotteryManager.Instance.GotoStoreView = false;
			}
	        }
	        else
	        {
		        Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
	        }
        });

        coinAndDiamondPanel = CoordinateSysExt.FindChildRecursive(this.transform, "CoinAndDiamondPanel").GetComponent<CoinAndDiamondPanel>();

        TipViewObject = CoordinateSysExt.FindChildRecursive(this.transform, "TipView").gameObject;
        tipViewScript = TipViewObject.transform.GetComponent<TipView>();
        TipViewObject.SetActive(false);

        RewarViewObject = CoordinateSysExt.FindChildRecursive(this.transform, "RewardView").gameObject;
        rewardView = RewarViewObject.transform.GetComponent<RewardView>();
        RewarViewObject.SetActive(false);

        chestPanel = CoordinateSysExt.FindChildRecursive(this.transform, "ChestStore").GetComponent<ChestPanel>();
        chestScrollbar= chestPanel.GetComponent<ScrollRect>();
        //第一页面
        DiscountBtn = CoordinateSysExt.FindChildRecursive(this.transform, "DiscountBtn").GetComponent<Button>();
        DiscountBtnText = CoordinateSysExt.FindChildRecursive(DiscountBtn.transform, "Text").GetComponent<Text>();
        DiscountBtnText.text = Singleton<TextManager>.Instance["TXT_00615"];
        DiscountSelect = CoordinateSysExt.FindChildRecursive(DiscountBtn.transform, "SelectImage").gameObject;
        ButtonTextList.Add(DiscountBtnText);
        ButtonList.Add(DiscountSelect);
        // The discount tab resets all highlights, asks the server for fresh discount data, and
        // shows the current items without rebuilding; the OpDiscountStoreMsg reply then rebuilds
        // them.
        DiscountBtn.onClick.AddListener(() =>
        {
            foreach (GameObject a in ButtonList)
            {
                a.SetActive(false);
            }
            //把活动按钮修改为橙色
            ActivityBtnText.color = OrangeColor;
            foreach (Text b in ButtonTextList)
            {
                b.color = BlueColor;
            }
            DiscountBtnText.color = Color.white;
            DiscountSelect.SetActive(true);
            //每次点开打折礼包
            DiscountStoreMsg discountStoreMsg = new DiscountStoreMsg();
            Singleton<Game>.Instance.SendExternalMsg(discountStoreMsg);
            // Passing false keeps the already spawned discount items, so the tab can be shown
            // before the server answers.
            refreshDiscountStore(false);
        });
        //宝箱部分
        ChestBtn = CoordinateSysExt.FindChildRecursive(this.transform, "ChestBtn").GetComponent<Button>();
        ChestBtnText = CoordinateSysExt.FindChildRecursive(ChestBtn.transform, "Text").GetComponent<Text>();
        ChestBtnText.text = Singleton<TextManager>.Instance["TXT_00616"];
        ChestSelect = CoordinateSysExt.FindChildRecursive(ChestBtn.transform, "SelectImage").gameObject;
        ButtonTextList.Add(ChestBtnText);
        ButtonList.Add(ChestSelect);
        // Every click rebuilds the chest tiles from the cached StoreManager.chestStoreData and
        // scrolls to the start.
        ChestBtn.onClick.AddListener(() =>
        {
            refreshChestStore(StoreManager.Instance.chestStoreData);
        });
        //道具部分
        ItemBtn = CoordinateSysExt.FindChildRecursive(this.transform, "ItemBtn").GetComponent<Button>();
        ItemBtnText = CoordinateSysExt.FindChildRecursive(ItemBtn.transform, "Text").GetComponent<Text>();
        ItemBtnText.text = Singleton<TextManager>.Instance["TXT_00617"];
        ItemSelect = CoordinateSysExt.FindChildRecursive(ItemBtn.transform, "SelectImage").gameObject;
        ButtonTextList.Add(ItemBtnText);
        ButtonList.Add(ItemSelect);
        ItemBtn.onClick.AddListener(() =>
        {
            // Set before the refresh so item purchase replies know the item tab is on screen.
            IsItemStore = true;
            refreshItemStore(true);
        });
        //金币宝石部分
        GoldBtn = CoordinateSysExt.FindChildRecursive(this.transform, "GoldBtn").GetComponent<Button>();
        GoldBtnText = CoordinateSysExt.FindChildRecursive(GoldBtn.transform, "Text").GetComponent<Text>();
        GoldBtnText.text = Singleton<TextManager>.Instance["TXT_00618"];
        GoldSelect = CoordinateSysExt.FindChildRecursive(GoldBtn.transform, "SelectImage").gameObject;
        ButtonTextList.Add(GoldBtnText);
        ButtonList.Add(GoldSelect);
        GoldBtn.onClick.AddListener(() =>
        {
            // With the default arguments, a click after the first build only scrolls to the gem
            // start.
            refreshGemAndCoinStore(StoreManager.Instance.gemStoreData);
        });
        //--活动按钮
        ActivityBtn = CoordinateSysExt.FindChildRecursive(this.transform, "ActivityBtn").GetComponent<Button>();
        ActivityBtnText = CoordinateSysExt.FindChildRecursive(ActivityBtn.transform, "Text").GetComponent<Text>();
        ActivityBtnText.text = Singleton<TextManager>.Instance["TXT_00619"];
        ActivitySelect = CoordinateSysExt.FindChildRecursive(ActivityBtn.transform, "SelectImage").gameObject;
        // Only the highlight is registered; the Activity label is kept out of ButtonTextList so
        // the other handlers can paint it orange while resetting the rest to blue.
        ButtonList.Add(ActivitySelect);

        // Unlike the other tabs, Activity paints its own label white and always rebuilds the
        // carousel from StoreManager's current list, which returns it to the first pack.
        ActivityBtn.onClick.AddListener(() =>
        {
            foreach (GameObject a in ButtonList)
            {
                a.SetActive(false);
            }
            foreach (Text b in ButtonTextList)
            {
                b.color = BlueColor;
            }
            ActivityBtnText.color = Color.white;
            ActivitySelect.SetActive(true);
            refreshActivityStore(StoreManager.Instance.GetASPack().GiftBags.ToList(), true);
        });
        // Starting colors: four blue labels and an orange Activity label; the discount tab is
        // turned white just below.
        foreach (Text a in ButtonTextList)
        {
            a.color = BlueColor;
        }
        ActivityBtnText.color = OrangeColor;
        ActivitySelect.SetActive(false);


        //存储 方便使用
        Transform ChestStoreTransform = CoordinateSysExt.FindChildRecursive(this.transform, "ChestStore");
        // Panels are looked up by child name, so the prefab hierarchy must keep these names; the
        // order of the Add calls decides the order of the OnOtherShow calls.
        ChestStore chestStore = ChestStoreTransform.GetComponent<ChestStore>();
        viewList.Add(chestStore);
        chestContent = CoordinateSysExt.FindChildRecursive(ChestStoreTransform, "Content").GetComponent<RectTransform>();
        chest_store_bar = CoordinateSysExt.FindChildRecursive(ChestStoreTransform.transform, "Scrollbar Horizontal").GetComponent<Scrollbar>();
        chestViewPort = CoordinateSysExt.FindChildRecursive(ChestStoreTransform, "Viewport").GetComponent<RectTransform>();
        //道具
        Transform ItemStoreTransform = CoordinateSysExt.FindChildRecursive(this.transform, "ItemStore");
        ItemStore itemStore = ItemStoreTransform.GetComponent<ItemStore>();
        viewList.Add(itemStore);
        ItemContent = CoordinateSysExt.FindChildRecursive(ItemStoreTransform, "Content").GetComponent<RectTransform>();
        skill_store_bar = CoordinateSysExt.FindChildRecursive(ItemStoreTransform.transform, "Scrollbar Horizontal").GetComponent<Scrollbar>();
        itemViewPort = CoordinateSysExt.FindChildRecursive(ItemStoreTransform, "Viewport").GetComponent<RectTransform>();
        itemScrollbar = ItemStoreTransform.GetComponent<ScrollRect>();
        //宝石
        Transform GemStoreTransform = CoordinateSysExt.FindChildRecursive(this.transform, "GemAndCoinStore");
        GemAndCoinStore gemStore = GemStoreTransform.GetComponent<GemAndCoinStore>();
        viewList.Add(gemStore);
        GemAndCoinContent = CoordinateSysExt.FindChildRecursive(GemStoreTransform, "Content").GetComponent<RectTransform>();
        gem_store_bar = CoordinateSysExt.FindChildRecursive(GemStoreTransform.transform, "Scrollbar Horizontal").GetComponent<Scrollbar>();
        //打折
        Transform DiscountTransform = CoordinateSysExt.FindChildRecursive(this.transform, "DiscountStore");
        DiscountStore disStore = DiscountTransform.GetComponent<DiscountStore>();
        viewList.Add(disStore);
        DiscountContent = CoordinateSysExt.FindChildRecursive(DiscountTransform, "Content").GetComponent<RectTransform>();
        //活动
        Transform ActivityTransform = CoordinateSysExt.FindChildRecursive(this.transform, "ActivityStore");
        ActivityStore action = ActivityTransform.GetComponent<ActivityStore>();
        viewList.Add(action);
        ActivityContent = CoordinateSysExt.FindChildRecursive(ActivityTransform, "PackagesContent").GetComponent<RectTransform>();
        ActivityTitle = CoordinateSysExt.FindChildRecursive(ActivityTransform, "TitleText").GetComponent<Text>();
        priceText = CoordinateSysExt.FindChildRecursive(ActivityTransform, "PackPriceText").GetComponent<Text>();
        falsePriceText = CoordinateSysExt.FindChildRecursive(ActivityTransform, "FalsePriceText").GetComponent<Text>();
        tipText = CoordinateSysExt.FindChildRecursive(ActivityTransform, "tipText").GetComponent<Text>();
        endTimeText = CoordinateSysExt.FindChildRecursive(ActivityTransform, "EndText").GetComponent<Text>();
        endTimeTipText = CoordinateSysExt.FindChildRecursive(endTimeText.transform, "Text").GetComponent<Text>();
        ActivityBuyButton = CoordinateSysExt.FindChildRecursive(ActivityTransform, "ActivityBuyButton").GetComponent<Button>();
        //默认操作
        DiscountBtnText.color = Color.white;
        DiscountSelect.SetActive(true);
        refreshDiscountStore(true);
        // Jump handling by StorePart. A chest jump with extras needs paras[1] as bool isEnd and
        // paras[2] as int chest id. An activity jump needs paras[1] as a uint pack id. Other parts
        // take an optional bool and int.
        if (paras.Length != 0)
        {
            StorePart gotoPart = (StorePart)paras[0];
            if (gotoPart == StorePart.ChestStore)
            {
	            //如果有更多的参数
	            if (paras.Length > 1)
	            {
		            // OpenView also disables the other tab buttons, so the player stays on this
		            // part until leaving.
		            OpenView(gotoPart, (bool) paras[1],(int)paras[2]);
		            isOpen = true;
	            }
		        else
		        {
			        // A chest jump without extras uses ShowShoppingItem, which leaves all tabs
			        // usable and does not set isOpen.
			        ShowShoppingItem(gotoPart);
		        }
            }
            else if (gotoPart == StorePart.ActivityStore)
            {
                // Rebuilds the carousel at page 1 before searching for the requested pack.
                refreshActivityStore(showGiftBags, true);
                uint packageId = (uint)paras[1];
                for (int i = 0; i < showGiftBags.Count; i++)
                {
                    if (showGiftBags[i].Packid == packageId)
                    {
                        // Example: if the requested pack is at index 2, currentCount becomes 2,
                        // and SwipeRight raises it to 3, scrolling to the third page and showing
                        // showGiftBags[2].
                        if (maxCount != 1)
                        {
                            currentCount = i;
                            SwipeRight();
                        }
                    }
                }
            }
	        else
            {
	            // For these parts paras.Length two means only the bool is given, and three adds
	            // the int passed as the chest or item id.
	            if (gotoPart != StorePart.ChestStore && gotoPart != StorePart.ActivityStore)
	            {
		            if (paras.Length > 1)
		            {
			            if (paras.Length == 2)
				            OpenView(gotoPart, (bool)paras[1]);
			            else
				            OpenView(gotoPart, (bool)paras[1], (int)paras[2]);
			            isOpen = true;
		            }
		            else
		            {
			            OpenView(gotoPart);
			            isOpen = true;
		            }
	            }
	            else
	            {
		            OpenView(gotoPart);
		            isOpen = true;
	            }
            }
        }

        // Started last so the guide check runs a frame later, after the default tab has been
        // built.
        StartCoroutine(ChestGuildStore());
    }



    /// <summary>
    /// Points the guide finger downward at the chest tile stored by refreshChestStore; the callback
    /// does nothing.
    /// </summary>
    void MengXinGuide()
    {
        FingerGuid.Show(mengxinGuideChest, () =>
      {
      }, FingerGuid.MyDirection.down, true, null);
    }

    /// <summary>
    /// Each frame moves the activity scroll position a moveSpeed fraction of the way toward forward
    /// and stops once it is within 0.01 of it; both axes carry the same value.
    /// </summary>
    IEnumerator MoveActivityStore(Vector2 current, Vector2 forward, float speed)
    {
        while (Vector2.Distance(activityScrollRect.normalizedPosition, forward) > 0.01)
        {
            activityScrollRect.normalizedPosition = Vector2.Lerp(current, forward, moveSpeed);
            current = activityScrollRect.normalizedPosition;
            yield return new WaitForEndOfFrame();
        }
    }


    /// <summary>
    /// Pages sit at normalized positions (page - 1) / (maxCount - 1). Example: with maxCount 3,
    /// going from page 1 to 2 moves from (0,0) to (0.5,0.5) and shows showGiftBags[1]. There is no
    /// upper bound check here; SetStorePackageInfo hides the right arrow on the last page.
    /// </summary>
    private void SwipeRight()
    {
        if (maxCount == 1)
        {
            return;
        }
        currentCount++;
        // After the increment, currentCount - 2 is the old page's position and currentCount - 1 is
        // the new one.
        StartCoroutine(MoveActivityStore(new Vector2(1f * (currentCount - 2) / (maxCount - 1), 1f * (currentCount - 2) / (maxCount - 1)), new Vector2(1f * (currentCount - 1) / (maxCount - 1), 1f * (currentCount - 1) / (maxCount - 1)), 0.6f));
        SetStorePackageInfo(showGiftBags[currentCount - 1]);
    }

    /// <summary>
    /// Example: with maxCount 3, going from page 2 to 1 starts at 1/2 = 0.5 and targets 0; the left
    /// arrow is hidden on page 1, which keeps currentCount at or above 1.
    /// </summary>
    private void SwipeLeft()
    {
        if (maxCount == 1)
        {
            return;
        }
        currentCount--;
        StartCoroutine(MoveActivityStore(new Vector2(1f * currentCount / (maxCount - 1), 1f * currentCount / (maxCount - 1)), new Vector2(1f * (currentCount - 1) / (maxCount - 1), 1f * (currentCount - 1) / (maxCount - 1)), 0.6f));
        SetStorePackageInfo(showGiftBags[currentCount - 1]);
    }

    /// <summary>
    /// 刷新活动商店。
    /// </summary>
    /// <param name="activityStore"></param>
    private void refreshActivityStore(List<NewGiftBag> activityStore, bool disposeRefresh = false)
    {
        // Every panel is told the activity part is shown before the empty check, so the panel
        // switches even when there is nothing to list.
        foreach (IStoreView store in viewList)
        {
            store.OnOtherShow(StorePart.ActivityStore);
        }
        //是否有活动礼包信息
        if (activityStore==null||activityStore.Count == 0)
        {
            //没有活动，直接不显示该界面
            
            leftButton.gameObject.SetActive(false);
            // With a null or empty list the arrows, buy button and end-time text are hidden, the
            // no-activity tip is shown, and the method returns before indexing the list.
            rightButton.gameObject.SetActive(false);
            ActivityBuyButton.gameObject.SetActive(false);
            endTimeText.gameObject.SetActive(false);
            NoHaveActivityTip.gameObject.SetActive(true);
            return;
        }

        // A rebuild destroys the old views, resets to page 1 and to scroll position 0, then spawns
        // one view per pack.
        if (disposeRefresh)
        {
            disposeAS();
            foreach (var item in activityStore)
            {
                // The prefab is chosen by how many gifts the pack holds, from 2 to 6. Packs with
                // any other count get no view, so they are not counted in maxCount.
                switch (item.Gifts.Count)
                {
                    case 2:
                        GameObject VC_GiftPackageItem_2 = ResourceManager.Instance.Load<GameObject>(GIFT_PACKAGE_PREFAB_2);
                        GameObject temp_VC_GiftPackageItem_2 = GameObject.Instantiate<GameObject>(VC_GiftPackageItem_2, ActivityContent);
                        VC_GiftPackageItem_2 voucherScript = temp_VC_GiftPackageItem_2.GetComponent<VC_GiftPackageItem_2>();
                        package_items.Add(voucherScript);
                        voucherScript.RefreshGiftPackage(item);
                        break;
                    case 3:
                        GameObject VC_GiftPackageItem_3 = ResourceManager.Instance.Load<GameObject>(GIFT_PACKAGE_PREFAB_3);
                        GameObject temp_VC_GiftPackageItem_3 = GameObject.Instantiate<GameObject>(VC_GiftPackageItem_3, ActivityContent);
                        VC_GiftPackageItem_3 voucherScript3 = temp_VC_GiftPackageItem_3.GetComponent<VC_GiftPackageItem_3>();
                        package_items.Add(voucherScript3);
                        voucherScript3.RefreshGiftPackage(item);
                        break;
                    case 4:
                        GameObject VC_GiftPackageItem_4 = ResourceManager.Instance.Load<GameObject>(GIFT_PACKAGE_PREFAB_4);
                        GameObject temp_VC_GiftPackageItem_4 = GameObject.Instantiate<GameObject>(VC_GiftPackageItem_4, ActivityContent);
                        VC_GiftPackageItem_4 voucherScript4 = temp_VC_GiftPackageItem_4.GetComponent<VC_GiftPackageItem_4>();
                        package_items.Add(voucherScript4);
                        voucherScript4.RefreshGiftPackage(item);
                        break;
                    case 5:
                        GameObject VC_GiftPackageItem_5 = ResourceManager.Instance.Load<GameObject>(GIFT_PACKAGE_PREFAB_5);
                        GameObject temp_VC_GiftPackageItem_5 = GameObject.Instantiate<GameObject>(VC_GiftPackageItem_5, ActivityContent);
                        VC_GiftPackageItem_5 voucherScript5 = temp_VC_GiftPackageItem_5.GetComponent<VC_GiftPackageItem_5>();
                        package_items.Add(voucherScript5);
                        voucherScript5.RefreshGiftPackage(item);
                        break;
                    case 6:
                        GameObject VC_GiftPackageItem_6 = ResourceManager.Instance.Load<GameObject>(GIFT_PACKAGE_PREFAB_6);
                        GameObject temp_VC_GiftPackageItem_6 = GameObject.Instantiate<GameObject>(VC_GiftPackageItem_6, ActivityContent);
                        VC_GiftPackageItem_6 voucherScript6 = temp_VC_GiftPackageItem_6.GetComponent<VC_GiftPackageItem_6>();
                        package_items.Add(voucherScript6);
                        voucherScript6.RefreshGiftPackage(item);
                        break;
                    default:
                        break;
                }
            }
            // maxCount counts built views, not packs, so it can be smaller than
            // activityStore.Count.
            maxCount = package_items.Count;
        }

        // Without disposeRefresh the current page is kept; with it the page is 1, so the first
        // pack is shown.
        SetStorePackageInfo(activityStore[currentCount - 1]);

        //初始化当前页面的按钮监听
        ActivityBuyButton.onClick.RemoveAllListeners();
        ActivityBuyButton.onClick.AddListener(() =>
        {
            // The pack is read at click time, so the purchase follows whatever page is showing
            // when the button is pressed.
            PayManager.Instance.UnityToAndroid(PayManager.Instance.GetPackageSku(showGiftBags[currentCount - 1].Packid));
        });
    }

    /// <summary>
    /// Fills the activity detail area for one pack and restarts its countdown. Packid / 1000 picks
    /// a category: with integer division, 10xxx hides the end-time caption and 20xxx also hides the
    /// tip. For a 20xxx pack already bought, it shows the daily mask and disables buying.
    /// </summary>
    private void SetStorePackageInfo(NewGiftBag onshowPackge)
    {
        //用礼包名作为标示
        ActivityTitle.text = Singleton<TextManager>.Instance[onshowPackge.PackName];
        // The localized price only appears when PayManager has a price string for this pack;
        // otherwise the previous text is left as it is.
        if (PayManager.Instance.GiftPackPriceInfo.ContainsKey(onshowPackge.Packid))
        {
            priceText.text = Singleton<TextManager>.Instance["TXT_00752"]+" " + PayManager.Instance.GiftPackPriceInfo[onshowPackge.Packid];
        }
        float price = 0;
        foreach (var item in onshowPackge.Gifts)
        {
            price += item.Price;
        }

        // The struck-through reference price is derived from the first gift's Price, so Gifts must
        // not be empty.
        falsePriceText.text = StrikeThrough(GetCurrentPriceFormat(onshowPackge, onshowPackge.Gifts[0].Price));
        tipText.text = Singleton<TextManager>.Instance["TXT_00547"];

        // Seconds to the pack's EndTime; Update lowers it once per second and rebuilds the
        // carousel when it reaches zero.
        remainTime = onshowPackge.EndTime - TimeHelper.utcNow;
        // A new delegate replaces any earlier one, so the countdown for the previous page stops.
        timehandler = new TimerHandler(ShowTime);
        timeDailyhandler = null;
        endTimeTipText.gameObject.SetActive(true);
        tipText.gameObject.SetActive(true);
        DailyPackMask.SetActive(false);
        ActivityBuyButton.interactable = true;
        DailyPackMask.SetActive(false);
        if (onshowPackge.Packid / 1000 == 10)
        {
	        endTimeTipText.gameObject.SetActive(false);
        }
        else if (onshowPackge.Packid / 1000 == 20)
        {
	        // Pack ids in the 20000s hide both the end-time caption and the tip.
	        endTimeTipText.gameObject.SetActive(false);
	        tipText.gameObject.SetActive(false);
            // Bought packs in this range show the mask and lock the buy button until the countdown
            // ends.
            if (onshowPackge.BoughtCount > 0)
            {
                DailyPackMask.SetActive(true);
                // The daily mask text shares the same tick and the same remainTime as the end-time
                // text.
                timehandler += ShowDailyPackTime;
                ActivityBuyButton.interactable = false;
            }
        }

        // Arrows follow the page: none with zero or one page, only right on page 1, only left on
        // the last page, both in between.
        if (maxCount == 1 || maxCount == 0)
        {
            leftButton.gameObject.SetActive(false);
            rightButton.gameObject.SetActive(false);
        }
        else if (currentCount == 1)
        {
            leftButton.gameObject.SetActive(false);
            rightButton.gameObject.SetActive(true);
        }
        else if (currentCount == maxCount)
        {
            rightButton.gameObject.SetActive(false);
            leftButton.gameObject.SetActive(true);
        }
        else
        {
            leftButton.gameObject.SetActive(true);
            rightButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Destroys the pack views, then sets currentCount to 1 and the scroll to the start, which
    /// every full carousel rebuild depends on.
    /// </summary>
    private void disposeAS()
    {
        foreach (var item in package_items)
        {
            GameObject.Destroy(item.gameObject);
        }
        package_items.Clear();
        currentCount = 1;
        activityScrollRect.normalizedPosition = new Vector2(0, 0);
    }

    /// <summary>
    /// At or above 86400 seconds, a full day, the text uses the day-hour-minute-second format;
    /// below that it uses the day-hour-minute format.
    /// </summary>
    void ShowDailyPackTime(long time)
    {
        string timeStr = String.Empty;
        if (time >= 86400)
        {
            timeStr = TimeHelper.getDayHourMinuteSecondStr(time);
        }
        else
        {
            timeStr = TimeHelper.getDayHourMinuteStr(time);
        }
        DailyPackRemainTimeText.text = string.Format(Singleton<TextManager>.Instance["TXT_01032"], timeStr);
    }

    /// <summary>
    /// Same day threshold as ShowDailyPackTime, but the formatted time goes to endTimeText.
    /// </summary>
    void ShowTime(long time)
    {
        string timeStr = String.Empty;
        if (time >= 86400)
        {
            timeStr = TimeHelper.getDayHourMinuteSecondStr(time);
        }
        else
        {
            timeStr = TimeHelper.getDayHourMinuteStr(time);
        }
        // The caption key is formatted with an empty argument, so any placeholder in it becomes
        // blank.
        endTimeTipText.text = string.Format(Singleton<TextManager>.Instance["TXT_00546"],string.Empty);
        endTimeText.text = timeStr;
    }

    /// <summary>
    /// 刷新打折商店，修改为服务器返回消息时才执行该方法。
    /// </summary>
    private void refreshDiscountStore(bool refresh = false)
    {
        // These steps run even when no rebuild follows, so switching to the discount tab always
        // updates IsItemStore and the panels.
        IsItemStore = false;
        foreach (IStoreView store in viewList)
        {
            store.OnOtherShow(StorePart.DiscountStore);
        }
        // Only the first call, or a call with refresh true, spawns items; later plain tab switches
        // keep the existing ones.
        if (discountStoreInited && !refresh)
        {
            return;
        }
        // Old offers are destroyed before new ones are spawned, so at most one set of three exists
        // under DiscountContent.
        foreach (var item in discountGameObjects)
        {
            GameObject.Destroy(item);
        }
        discountGameObjects.Clear();
        discountStoreInited = true;
        DiscountStoreMsg msg = StoreManager.Instance.discountStoreData;

        // The discount message has three fixed slots; each becomes one item, with id being the
        // second index of the slot's global type id and guid the global id itself.
        InstanceDiscountItem(msg.Type1, msg.Type1DiscountRate ,msg.Type1GemPrice, msg.Type1CoinPrice, msg.Type1Count, (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(msg.Type1Id), msg.Type1Id, msg.Type1BoughtCount, msg.Type1OriginalPrice);
        InstanceDiscountItem(msg.Type2, msg.Type2DiscountRate ,msg.Type2GemPrice, msg.Type2CoinPrice, msg.Type2Count, (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(msg.Type2Id), msg.Type2Id, msg.Type2BoughtCount, msg.Type2OriginalPrice);
        InstanceDiscountItem(msg.Type3, msg.Type3DiscountRate ,msg.Type3GemPrice, msg.Type3CoinPrice, msg.Type3Count, (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(msg.Type3Id), msg.Type3Id, msg.Type3BoughtCount, msg.Type3OriginalPrice);
    }
    /// <summary>
    /// 实例化打折界面预制体
    /// </summary>
    private void InstanceDiscountItem(int type, int off, float gemprice, int coinprice, int count, uint id, uint guid, int bounghtCount, int originalPrice)
    {
        // Each spawned item is recorded in discountGameObjects so the next rebuild can destroy it.
        GameObject Prefab = ResourceManager.Instance.Load<GameObject>(DISCOUNT_ITEM_PREFAB);
        GameObject temp = GameObject.Instantiate<GameObject>(Prefab, DiscountContent);
        discountGameObjects.Add(temp);
        VC_DiscountItem script = temp.GetComponent<VC_DiscountItem>();
        script.SetParams(type, off, id, gemprice, coinprice, count, guid, bounghtCount, originalPrice);
    }

    /// <summary>
    /// 刷新宝箱商店，宝箱的数据都是实例化的时候传过去的其实  只是刷新界面UI
    /// </summary>
    private void refreshChestStore(ChestStoreMsg ChestData,bool isEnd=false,int chestid=0)
    {
        // Always rebuilds all chest tiles; data comes only from ChestData, and the tab highlight
        // and colors are reset first.
        IsItemStore = false;
        foreach (var item in ButtonList)
        {
            item.SetActive(false);
        }
        ActivityBtnText.color = OrangeColor;
        foreach (Text b in ButtonTextList)
        {
            b.color = BlueColor;
        }
        ChestBtnText.color = Color.white;
        ChestSelect.SetActive(true);
        foreach (IStoreView store in viewList)
        {
            store.OnOtherShow(StorePart.ChestStore);
        }
        // The id map and old tiles are cleared before spawning, so tiles from earlier builds
        // cannot be scrolled to.
        if (chestStoreInfo.Count != 0)
            chestStoreInfo.Clear();
        if (chestGameObjects.Count != 0)
        {
            foreach (var item in chestGameObjects)
            {
                GameObject.Destroy(item);
            }
            chestGameObjects.Clear();
        }
        // A null or empty chest list leaves the tab empty, but chestPanel.SetParams and the scroll
        // coroutine still run.
        if (ChestData.ChestsData != null && ChestData.ChestsData.Count != 0)
        {
            foreach (var item in ChestData.ChestsData)
            {
                //id是全局id
                uint secondId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(item.ChestLvId);
                // ChestLvId is a global id; its second index divided by 100 gives the level
                // compared with the free and league ids. Example: a second index of 4203 gives 42.
                uint chestLvId = secondId / 100;

                // Free and league chests use their own prefabs and are added to chestPanel.chests;
                // regular chests use CHEST_PREFAB and receive their data through SetParams(item).
                if (chestLvId == ChestManager.Instance.getFreeId())
                {
                    GameObject chest = ResourceManager.Instance.Load<GameObject>(FREE_CHEST_PREFAB);
                    GameObject temp = GameObject.Instantiate<GameObject>(chest, chestContent.transform);
                    chestGameObjects.Add(temp);
                    VC_FreeChest storeChest = temp.GetComponent<VC_FreeChest>();
                    chestStoreInfo.Add(item.ChestLvId, temp.GetComponent<RectTransform>());
                    chestPanel.chests.Add(storeChest);
                    storeChest.SetParam();
                    temp.SetActive(true);
                }
                else if (chestLvId == ChestManager.Instance.getLeagueId())
                {
                    GameObject chest = ResourceManager.Instance.Load<GameObject>(LEAGUE_CHEST_PREFAB);
                    GameObject temp = GameObject.Instantiate<GameObject>(chest, chestContent.transform);
                    chestGameObjects.Add(temp);
                    chestStoreInfo.Add(item.ChestLvId, temp.GetComponent<RectTransform>());
                    VC_LeagueChest storeChest = temp.GetComponent<VC_LeagueChest>();
                    chestPanel.chests.Add(storeChest);
                    storeChest.SetParams();
                }
                else
                {
                    GameObject chest = ResourceManager.Instance.Load<GameObject>(CHEST_PREFAB);
                    GameObject temp = GameObject.Instantiate<GameObject>(chest, chestContent.transform);
                    chestGameObjects.Add(temp);
                    chestStoreInfo.Add(item.ChestLvId, temp.GetComponent<RectTransform>());
                    VC_StoreChestPrefab storeChest = temp.GetComponent<VC_StoreChestPrefab>();
                    storeChest.SetParams(item);
                    // This chest is remembered as the target for the newcomer chest guide.
                    if (item.ChestLvId == 31101)
                    {
                        mengxinGuideChest = temp.GetComponent<RectTransform>();
                    }
                }
            }
        }
        chestPanel.SetParams();

        // isEnd chooses the coroutine that defaults to the end of the list; both scroll to chestid
        // when it is given.
        if (isEnd)
        {
            StartCoroutine(InitEndChestStore(chestid));
        }
        else
        {
            StartCoroutine(InitChestStore(chestid));
        }
    }

    /// <summary>
    /// Lists skills from the SkillManager configs ordered by stadium level, highest first, then
    /// scrolls and can point at one skill given by its global id.
    /// </summary>
    private void refreshItemStore(bool refresh = true, int id = 0)
    {
        foreach (var item in ButtonList)
        {
            item.SetActive(false);
        }
        ActivityBtnText.color = OrangeColor;
        foreach (Text b in ButtonTextList)
        {
            b.color = BlueColor;
        }
        ItemBtnText.color = Color.white;
        ItemSelect.SetActive(true);
        foreach (IStoreView store in viewList)
        {
            store.OnOtherShow(StorePart.ItemStore);
        }
        // With refresh false after the first build, only the tab switch above happens.
        if (itemIsInited && !refresh)
        {
            return;
        }
        // Existing tiles and the id map are dropped only on a refresh; the build below always runs
        // when it is reached.
        if (refresh)
        {
            if (itemGameObjects.Count != 0)
            {
                foreach (var item in itemGameObjects)
                {
                    GameObject.Destroy(item);
                }
                itemGameObjects.Clear();
            }
        }
        if (refresh)
        {
            if (skillInfo.Count != 0)
                skillInfo.Clear();
        }

        itemIsInited = true;

        // Levels from MaxStaNum down to 0 are collected, so skills above the player's highest
        // level or below 0 are left out. Example: with 3, level 3 skills come first, then 2, 1 and
        // 0.
        int maxStageIndex = Singleton<DataCenter>.Instance.MaxStaNum;



        List<Pk2Proto.Skill> skillList = new List<Pk2Proto.Skill>();

        for (int i = maxStageIndex; i >= 0; i--)
        {
            List<Pk2Proto.Skill> exceptSkillList = new List<Pk2Proto.Skill>();
            foreach (var item in Singleton<SkillManager>.Instance.GetSkillConfigs())
            {
                if (item.SkillData.StadiumLv == i)
                {
                    exceptSkillList.Add(item);
                }
            }
            skillList.AddRange(exceptSkillList);
            exceptSkillList.Clear();
        }
        // The shared StoreManager.itemDatas list is replaced by the ordered list, which other code
        // reading it then sees.
        StoreManager.Instance.itemDatas.Clear();
        StoreManager.Instance.itemDatas = skillList;
        foreach (var item in StoreManager.Instance.itemDatas)
        {
            GameObject Prefab = ResourceManager.Instance.Load<GameObject>(ITEM_SHOPPING_PREFAB);
            GameObject temp = GameObject.Instantiate<GameObject>(Prefab, ItemContent);
            itemGameObjects.Add(temp);
            VC_ItemShopping script = temp.GetComponent<VC_ItemShopping>();
            script.SetParams(item);
            // Tiles are keyed by global skill id, the same id InitSkillStore receives;
            // Dictionary.Add throws if two skills map to the same global id.
            var globalId = Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(Pk2Proto.ECSIndexes.Types.IndexType.Skill,item.SkillId);
            skillInfo.Add((uint)globalId, temp.GetComponent<RectTransform>());
        }
        StartCoroutine(InitSkillStore(id));
    }


    /// <summary>
    /// 刷新宝石和金币商店
    /// </summary>
    private void refreshGemAndCoinStore(StoreGemMsg storeData, bool open_gem = false,bool isFrash=false)
    {
        // Panels are switched and highlights reset before the early return, so a tab switch
        // without a rebuild still shows this part.
        foreach (IStoreView store in viewList)
        {
            store.OnOtherShow(StorePart.GemAndCoinStore);
        }
        //清除掉原本按钮组中的选择动态图
        foreach (var item in ButtonList)
        {
            item.SetActive(false);
        }

        //把活动按钮修改为橙色
        ActivityBtnText.color = OrangeColor;
        foreach (Text b in ButtonTextList)
        {
            b.color = BlueColor;
        }
        GoldBtnText.color = Color.white;
        //设定打开时的按钮控件
        GoldSelect.SetActive(true);

        // Once built and not forced by isFrash, open_gem only chooses the scroll target: 1 for the
        // coin end, 0 for the gem start.
        if (GemStoreInited && !isFrash)
        {
            if (open_gem)
            {
                StartCoroutine(CoinStore());
            }
            else
            {
                StartCoroutine(InitGemStore());
            }
            return;
        }

        // Every old pack tile is destroyed before rebuilding, so a forced refresh never leaves
        // duplicates.
        if (gemoGameObjects.Count != 0)
        {
            for (int i = (gemoGameObjects.Count - 1); i >= 0; i--)
            {
                GameObject.Destroy(gemoGameObjects[i]);
            }
            gemoGameObjects.Clear();
        }
        // The first entry of GemPacks becomes the remove-ads tile while removeadschoice is false;
        // every other entry becomes a gem or coin pack tile.
        foreach (var item in storeData.GemPacks)
        {
            //去除首充礼包
            if (item == storeData.GemPacks[0] && !StoreManager.Instance.removeadschoice)
            {
                GameObject Go = ResourceManager.Instance.Load<GameObject>(GEM_PACK_PREFAB_ADS);
                GameObject tempObj = GameObject.Instantiate<GameObject>(Go, GemAndCoinContent);
                gemoGameObjects.Add(tempObj);
                RemoveAds script = tempObj.GetComponent<RemoveAds>();
                script.SetParams();
            }
            else
            {
                GameObject Go = ResourceManager.Instance.Load<GameObject>(GEM_PACK_PREFAB);
                GameObject tempObj = GameObject.Instantiate<GameObject>(Go, GemAndCoinContent);
                gemoGameObjects.Add(tempObj);
                GemOrCoinPack script = tempObj.GetComponent<GemOrCoinPack>();
                script.SetParams(item);
            }

        }

        // Marked as built only after all tiles exist; later calls skip the rebuild unless isFrash
        // is true.
        GemStoreInited = true;
        if (open_gem)
        {
            StartCoroutine(CoinStore());
        }
        else
        {
            StartCoroutine(InitGemStore());
        }
    }

    //开宝箱
    public void clickFun()
    {
        // Opens the chest at boxIndex and advances the index, so each call opens the next one;
        // once boxIndex equals chestList.Count it does nothing.
        if (boxIndex != chestList.Count)
        {
            uint id = (uint)chestList[boxIndex].ChestLvId;
            Singleton<ViewManager>.Instance.OpenWindow("Chest/OpenChestShow", false, id,
                chestList[boxIndex], new System.Action(() =>
                {
                    // The close callback shows the equipment prompt at most once per store
                    // instance, and only when the guide level is WearEquipment.
                    if (is_guided == false)
                    {
                        GuidLevel level = Archive.GetGuidLevel();
                        if (level == GuidLevel.WearEquipment)
                        {
                            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00633"], null);
                            is_guided = true;
                        }
                    }
                }));
            boxIndex++;
        }
    }

    //开宝箱数量
    bool is_guided = false;
    /// <summary>
    /// Next chest for clickFun; reset to 0 whenever a new batch of chest contents arrives.
    /// </summary>
    int boxIndex = 0;
    /// <summary>
    /// Next chest for the OpenChest chain; reset to 0 in the reward window callback before the
    /// chain starts.
    /// </summary>
    int openedChestCount = 0;

    /// <summary>
    /// Dispatches server replies by opcode after the base handler. Most successful purchases open
    /// the gift window with the received items; a few replies also rebuild a tab.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        OPCODE_GAME opCode = message.OpCode();
        switch (opCode)
        {
            // A successful chest purchase replaces the queue with the returned contents and opens
            // the first one; a failed one shows the tip that sends the player to the gem store.
            case OPCODE_GAME.OpShopChsChest:            //掉落宝箱 开宝箱
                ChSShopChestMsg chestMsg = message as ChSShopChestMsg;
                if (chestMsg.Succeeded)
                {
                    chestList.Clear();
                    boxIndex = 0;
                    //list数组中有几个值 就有几个宝箱
                    foreach (var item in chestMsg.Contents)
                    {
                        chestList.Add(item);
                        var globalId = Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(Pk2Proto.ECSIndexes.Types.IndexType.ChestDrop, (uint)item.ChestLvId);
                    }
                    clickFun();
                }
                if (!chestMsg.Succeeded)
                {
                    ShowTip(TipType.GoBuyGem, StorePart.GemStore, null);
                }
                break;
            // Currency changes are passed to the coin and diamond panel so it can redraw the
            // balances.
            case OPCODE_GAME.MsgMyPlayerDateChanged:        //宝石金币的 变化
                coinAndDiamondPanel.ReciveMessage(message);
                break;
            case OPCODE_GAME.OpShopIsItem:          //购买道具
                ISShopItemMsg skillItemMsg = message as ISShopItemMsg;
                if (skillItemMsg.Succeeded)
                {
                    // The item list is rebuilt only while the item tab is shown; the gift window
                    // opens either way.
                    if (IsItemStore)
                    {
                        refreshItemStore(true);
	                }
                    var globalId = Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(Pk2Proto.ECSIndexes.Types.IndexType.Skill, skillItemMsg.ItemId);
                    List<VC_GiftItem> giftItems = new List<VC_GiftItem>()
                    {
                        new VC_GiftItem(globalId, skillItemMsg.Count,ECSIndexes.Types.IndexType.Skill)
                    };
                    Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftItems,null);
                }
                break;
            case OPCODE_GAME.OpGemOrCoinDealMsg:     //购买宝石
                GemOrCoinDealMsg dealMsg = message as GemOrCoinDealMsg;
                if (dealMsg.Succeeded)
                {
                    // The reward is rebuilt from the local gem pack that has the bought Packid:
                    // packs with Iscash false give coins, the others give diamonds, each with the
                    // pack's Amount.
                    IEnumerable<GemContentData> wantedData = StoreManager.Instance.gemStoreData.GemPacks.Where(data => data.Id == dealMsg.Packid);
                    //一般情况下只有一组产品
                    List<VC_GiftItem> items = new List<VC_GiftItem>();
                    items.Clear();
                    foreach (var data in wantedData)
                    {

                        if (!data.Iscash)
                        {
                            items.Add(new VC_GiftItem(Singleton<ECSIndexHelper>.Instance.GetCoinGlobalId(), data.Amount, Pk2Proto.ECSIndexes.Types.IndexType.Coin));
                        }
                        else
                        {
                            items.Add(new VC_GiftItem(Singleton<ECSIndexHelper>.Instance.GetDiamondGlobalId(), data.Amount, Pk2Proto.ECSIndexes.Types.IndexType.Diamond));
                        }
                    }

                    Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, items,null);
                    
                }
                break;
            //打折商店
            case OPCODE_GAME.OpDiscountStoreMsg:
                // StoreManager stores the new discount data first; the rebuild right after reads
                // StoreManager.discountStoreData.
                StoreManager.Instance.ReciveMessage(message);
                refreshDiscountStore(true);
                break;
            // A successful equipment purchase shows the gift window with the equipment id and
            // bought count.
            case OPCODE_GAME.OpBuyEquip://购买道具
                BuyEquip buyEquip = message as BuyEquip;
                if (buyEquip.IsSucceed)
                {
                    //购买成功通知收到礼包
                    List<VC_GiftItem> giftItems = new List<VC_GiftItem>()
                    {
                        new VC_GiftItem((int)buyEquip.Id, buyEquip.ShopedCount, ECSIndexes.Types.IndexType.Equipment)
                    };
                    Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftItems,null);
                }
                break;
            case OPCODE_GAME.OpCoinPackMsg:
                CoinPackMsg coinPackMsg = message as CoinPackMsg;
                if (coinPackMsg.Succeeded)
                {
                    List<VC_GiftItem> giftItems = new List<VC_GiftItem>()
                    {
                        new VC_GiftItem(Singleton<ECSIndexHelper>.Instance.GetCoinGlobalId(), coinPackMsg.Count, ECSIndexes.Types.IndexType.Coin)
                    };
                    Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftItems,null);
                }
                break;
            //购买外观
            case OPCODE_GAME.OpBuyFacede:
                BuyFacede buyFacede = message as BuyFacede;
                if (buyFacede.Succeeded)
                {
                    List<VC_GiftItem> giftItems = new List<VC_GiftItem>()
                    {
                        new VC_GiftItem((int)buyFacede.Id,buyFacede.Count, ECSIndexes.Types.IndexType.Appearance)
                    };
                    Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftItems,null);
                }
                break;
            // Purchase failures: HaveRefresh shows a tip whose callback rebuilds the discount tab.
            case OPCODE_GAME.OpFaildInfoMsg:
                FaildInfoMsg faildInfo = message as FaildInfoMsg;
                if (faildInfo.Faildinfo == FaildInfo.HaveRefresh)
                {
                    ShowTip(TipType.Refresh, StorePart.DiscountStore, (o) =>
                     {
                         refreshDiscountStore(true);
                     });
                }
                else if (faildInfo.Faildinfo == FaildInfo.LackDiamond || faildInfo.Faildinfo==0)
                {
                    // For lack of diamonds, or a zero failure value, the tip's callback switches
                    // to the gem and coin tab.
                    ShowTip(TipType.GoBuyGem, StorePart.GemStore, (o) =>
                    {
                        ShowShoppingItem(StorePart.GemAndCoinStore);
                    });
                }
                break;
            case OPCODE_GAME.OpChestOpen:
                HandleChestOpenMsg(message);
                break;
            case OPCODE_GAME.OpNewGiftpackageMsg:
                HandleGiftpackageReward(message);
                break;
            // A first recharge sets StoreManager.tempfirstrecharge and forces a gem store rebuild
            // with isFrash, scrolled to the gem start.
            case OPCODE_GAME.OpFirstRechargeMsg:
                UnityEngine.Debug.Log("收到付费消息刷新");
                StoreManager.Instance.tempfirstrecharge = true;
                refreshGemAndCoinStore(StoreManager.Instance.gemStoreData, false, true);
                break;
                default:
                break;
        }
    }
    /// <summary>
    /// Runs the same steps as the first recharge reply without a message.
    /// </summary>
    public void temptest()
    {
        StoreManager.Instance.tempfirstrecharge = true;
        refreshGemAndCoinStore(StoreManager.Instance.gemStoreData, false, true);
    }

    /// <summary>
    /// On a successful gift pack purchase, shows the received items and queues any chests inside
    /// them. It then fetches the updated pack list and rebuilds the carousel at page 1.
    /// </summary>
    void HandleGiftpackageReward(IMessage message)
    {
        NewGiftPackageMsg packageMsg = message as NewGiftPackageMsg;
        if (packageMsg.Success)
        {
           
           
            // Every content entry carrying a chest is queued; the rest only appear in the gift
            // window.
            chestList.Clear();
            List<VC_GiftItem> giftItems = new List<VC_GiftItem>();
            giftItems.Clear();
            uint chestLvId = 0;
            foreach (var item in packageMsg.PackageContent)
            {
                // Each reward's type comes from the index info of its global id.
                giftItems.Add(new VC_GiftItem((int)item.Id,(int)item.Count,Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(item.Id).IndexType));
                if (item.Content != null)
                {
                    chestList.Add(item.Content);
                    chestLvId = (uint)item.Content.ChestLvId;
                }
            }
            // With chests queued, closing the gift window starts the OpenChest chain from the
            // first chest.
            if (chestList.Count != 0)
            {
                boxIndex = 0;
                Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftItems,
               new System.Action(() =>
               {
                   openedChestCount = 0;
                   OpenChest();
               }));
            }
            else
            {
                Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftItems,null);
            }
            //开出礼包购买完之后刷新界面
            showGiftBags = StoreManager.Instance.RefreshActivityStore(packageMsg.PackageId).GiftBags.ToList();
            // The rebuild resets to page 1, and the coroutine re-syncs the scroll position and the
            // details a frame later.
            refreshActivityStore(showGiftBags, true);
            if (showGiftBags.Count != 0)
            {
                StartCoroutine(UpdateStorePackageInfo());
            }
        }
    }

    /// <summary>
    /// Opens the chest at openedChestCount, and its window's close callback calls OpenChest again,
    /// so the chests open one after another. Example: with 3 queued, it opens 0, 1 and 2, then
    /// returns.
    /// </summary>
    void OpenChest()
    {
        if (openedChestCount >= chestList.Count)
        {
            return;
        }
        var item = chestList[openedChestCount];
        Singleton<ViewManager>.Instance.OpenWindow("Chest/OpenChestShow", false, (uint)item.ChestLvId,
                                      item, new System.Action(() =>
                                          {
                                              OpenChest();
                                          }
                                      ));
        // The index is advanced right after the window is requested, before the callback can run
        // again, so the next call takes the following chest.
        openedChestCount++;

    }

    /// <summary>
    /// Waits a frame after a rebuild, then scrolls from wherever the list is to the current page
    /// and refreshes its details.
    /// </summary>
    IEnumerator UpdateStorePackageInfo()
    {
        yield return null;

        StartCoroutine(MoveActivityStore(activityScrollRect.normalizedPosition, new Vector2(1f * (currentCount - 1) / (maxCount - 1), 1f * (currentCount - 1) / (maxCount - 1)), 0.6f));
        SetStorePackageInfo(showGiftBags[currentCount - 1]);


    }

    /// <summary>
    /// A single opened chest replaces the queue; the window receives chestMsg.Id multiplied by 100
    /// as its id, for example 42 becomes 4200.
    /// </summary>
    void HandleChestOpenMsg(IMessage message)
    {
        string rewardMessage = string.Empty;
        OpenChestMsg chestMsg = message as OpenChestMsg;
        if (chestMsg.Succeeded)
        {
            chestList.Clear();
            boxIndex = 0;
            chestList.Add(chestMsg.Content);
            uint id = (uint)chestList[boxIndex].ChestLvId;
            Singleton<ViewManager>.Instance.OpenWindow("Chest/OpenChestShow", false, chestMsg.Id*100,
                chestList[boxIndex], null);
        }
    }

    /// <summary>
    /// Switches to the chest, item or gem tab without locking the other tab buttons; any other part
    /// only clears the highlights.
    /// </summary>
    public void ShowShoppingItem(StorePart part, bool isEnd = false, int chestid=0)
    {
        foreach (var item in ButtonList)
        {
            item.SetActive(false);
        }
        // For the gem tab, isEnd is passed as open_gem, so true scrolls to the coin end.
        switch (part)
        {
            case StorePart.ChestStore:
                ChestSelect.SetActive(true);
                refreshChestStore(StoreManager.Instance.chestStoreData, isEnd, chestid);
                break;
            case StorePart.ItemStore:
                ItemSelect.SetActive(true);
                refreshItemStore();
                break;
            case StorePart.GemAndCoinStore:
                GoldSelect.SetActive(true);
                refreshGemAndCoinStore(StoreManager.Instance.gemStoreData, isEnd);
                break;
        }
    }
    private void BuyGemOrCoinHandler(IMessage message)
    {
        GemOrCoinDealMsg dealMsg = message as GemOrCoinDealMsg;
        if (dealMsg.Succeeded)
        {
            if (dealMsg.Iscash)
            {
                ShowReward(StorePart.GemAndCoinStore, dealMsg.Packid, null);
                var globalId =
                    Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(
                        Pk2Proto.ECSIndexes.Types.IndexType.Diamond, dealMsg.Packid);
                List<VC_GiftItem> giftItems = new List<VC_GiftItem>()
                {
                    new VC_GiftItem(globalId, 1, ECSIndexes.Types.IndexType.Skill)
                };
                Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftItems,null);
            }
            else
            {
                ShowReward(StorePart.GemAndCoinStore, dealMsg.Packid, null);
            }
        }
    }
    private void BuyItemHandler(IMessage message)
    {
    }

    /// <summary>
    /// Lets other code switch the visible panel without rebuilding any tab.
    /// </summary>
    public void SetShowItem(StorePart part)
    {
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].OnOtherShow(part);
        }
    }
    private string GetValue(int value)
    {
        String data = null;
        if (value >= 1000000)
        {
            if (value % 1000000 == 0)
            {
                data = Convert.ToDecimal((value / 1000000.0f).ToString()).ToString("0") + "M";
            }
            else
            {
                data = Convert.ToDecimal((value / 1000000.0f).ToString()).ToString("0.0") + "M";
            }
        }
        else
        {
            data = value.ToString();
        }
        return data;
    }
    //显示提示界面 值TipView
    public void ShowTip(TipType type, StorePart part, Action<bool> handler, bool isEnd = false)
    {
        // The tip view is activated before SetParams, and handler is passed to it, so the caller's
        // follow-up runs from the tip view.
        TipViewObject.SetActive(true);
        tipViewScript.SetParams(type, part, handler, isEnd);
    }
    /// <summary>
    /// Activates the reward overlay and passes the part, id, chest list and count to RewardView.
    /// </summary>
    public void ShowReward(StorePart part, uint id, List<Pk2Proto.ChestContent> list,int count=1)
    {
        RewarViewObject.SetActive(true);
        rewardView.ShowReward(part, id, list, count);
    }

    /// <summary>
    /// Drives the countdown: time builds up in timeTeb, and each whole second calls the handler
    /// with remainTime and lowers it by one. When remainTime reaches zero, the pack list is re-read
    /// and the carousel rebuilt.
    /// </summary>
    void Update()
    {
        if (timehandler != null)
        {
            timeTeb += Time.deltaTime;
            if (timeTeb >= 1)
            {
                timehandler(remainTime);
                remainTime -= 1;
                // Subtracting 1 instead of resetting keeps the fraction. Example: 0.98 + 0.03 =
                // 1.01 ticks once and leaves 0.01.
                timeTeb -= 1;
                // The rebuild goes through SetStorePackageInfo, which creates a new handler for
                // the next pack, so the countdown restarts for whatever the list now holds.
                if (remainTime <= 0)
                {
                    timehandler -= ShowTime;
                    if (StoreManager.Instance.GetASPack().GiftBags.ToList() != null)
                    {
                        showGiftBags = StoreManager.Instance.GetASPack().GiftBags.ToList();
                    }
                    refreshActivityStore(showGiftBags,true);
                }
            }
        }

        if (timeDailyhandler != null)
        {
            timeTeb += Time.deltaTime;
            if (timeTeb >= 1)
            {
                timeDailyhandler(remainTime);
                remainTime -= 1;
                timeTeb -= 1;
                if (remainTime <= 0)
                {
                    timeDailyhandler -= ShowDailyPackTime;
                    if (StoreManager.Instance.GetASPack().GiftBags.ToList() != null)
                    {
                        showGiftBags = StoreManager.Instance.GetASPack().GiftBags.ToList();
                    }
                    refreshActivityStore(showGiftBags, true);
                }
            }
        }
    }

    /// <summary>
    /// Puts U+0336, the combining long stroke overlay, before the first character and after every
    /// character, so each glyph is drawn crossed out. Example: "$5" becomes U+0336, '$', U+0336,
    /// '5', U+0336.
    /// </summary>
    public string StrikeThrough(string s)
    {
        string strikethrough = string.Empty + '\u0336';
        foreach (char c in s)
            strikethrough = string.Concat(strikethrough + c + '\u0336');
        return strikethrough;
    }     

    /// <summary>
    /// Disables all five tab buttons and enables only the one for the opened part, so the player
    /// cannot leave it by tab; any other part leaves them all disabled.
    /// </summary>
    private void OpenView(StorePart part, bool is_coin = false,int chestid=0)
    {
        DiscountBtn.interactable = false;
        ChestBtn.interactable = false;
        ItemBtn.interactable = false;
        GoldBtn.interactable = false;
        ActivityBtn.interactable = false;
        foreach (var item in ButtonList)
        {
            item.SetActive(false);
        }
        // is_coin means scroll to the coin end for the gem tab and isEnd for the chest tab;
        // chestid is the id to scroll to and point at in the item and chest tabs.
        switch (part)
        {
            case StorePart.GemAndCoinStore:
                GoldBtn.interactable = true;
                refreshGemAndCoinStore(StoreManager.Instance.gemStoreData, is_coin);
                break;
            case StorePart.ItemStore:
                ItemBtn.interactable = true;
                IsItemStore = true;
                refreshItemStore(true,chestid);
                break;
            case StorePart.ChestStore:
                ChestBtn.interactable = true;
                refreshChestStore(StoreManager.Instance.chestStoreData, is_coin, chestid);
                break;
        }
    }

    /// <summary>
    /// Waits one frame, so the value is set in a later frame than the rebuild, then moves the gem
    /// store scrollbar to 1, the coin end.
    /// </summary>
    IEnumerator CoinStore()
    {
        yield return null;
        gem_store_bar.value = 1;
    }
    /// <summary>
    /// Waits one frame after the rebuild, then moves the gem store scrollbar to 0, the gem start.
    /// </summary>
    IEnumerator InitGemStore()
    {
        yield return null;
        gem_store_bar.value = 0;
    }

    //商店页面技能进阶购买按钮显示
    IEnumerator InitSkillStore(int id=0)
    {
        // Starts at the left. If a known skill id was given, scrolls to that tile, waits four
        // frames, then points the finger at it.
        yield return null;
        skill_store_bar.value = 0;
        if (id != 0)
        {
            if (skillInfo.ContainsKey((uint)id))
            {
                // The target is the tile's left edge, offset by 100 and measured from the content
                // position, divided by the scrollable width. Example: tile x 900, width 200,
                // content x 0, content width 2000, viewport 1000 gives (900 - 100 + 100) / 1000 =
                // 0.9.
                float target = ((skillInfo[(uint)id].anchoredPosition.x - ItemContent.anchoredPosition.x - skillInfo[(uint)id].rect.width / 2 + 100) / (ItemContent.rect.width -itemViewPort.rect.width));
                Debug.LogError("ssss+   "+target);
                itemScrollbar.horizontalNormalizedPosition = target;
                yield return null;
                yield return null;
                yield return null;
                yield return null;
                FingerGuid.Show(skillInfo[(uint)id], null, FingerGuid.MyDirection.up, false, () =>
                {
                    FingerGuid.CloseBlock();
                });
                // Whether or not the finger callback fires, the finger's block is closed again
                // after Timer's delay of 2.
                Timer.Register(2, () =>
                {
                    FingerGuid.CloseBlock();
                });
            }
        }
    }

    /// <summary>
    /// Positions the chest list a frame after a rebuild. The GotoBuyChest guide level forces
    /// position 0.7. Otherwise a nonzero chestid is centred and pointed at, and with no id the list
    /// starts at the left.
    /// </summary>
    IEnumerator InitChestStore(int chestid = 0)
    {
        yield return null;

        if (Archive.GetGuidLevel() == GuidLevel.GotoBuyChest)
        {
            chestScrollbar.horizontalNormalizedPosition = 0.7f;
            yield break;
        }


        // A chestid of -1 stands for the guide chest 31101, the same tile stored for MengXinGuide.
        if (chestid != 0)
        {
            if (chestid == -1)
            {
                chestid = 31101;
            }
            if (chestStoreInfo.ContainsKey((uint)chestid))
            {
                // Same formula as the skill store: the tile's left edge plus 100, relative to the
                // content, over the content width minus the viewport width.
                float target = ((chestStoreInfo[(uint)chestid].anchoredPosition.x - chestContent.anchoredPosition.x - chestStoreInfo[(uint)chestid].rect.width / 2 + 100) / (chestContent.rect.width - chestViewPort.rect.width));
                chestScrollbar.horizontalNormalizedPosition = target;
                yield return null;
                FingerGuid.Show(chestStoreInfo[(uint)chestid], null, FingerGuid.MyDirection.up, false, () =>
                 {
                     FingerGuid.CloseBlock();
                 });
                Timer.Register(2, () =>
                {
                    FingerGuid.CloseBlock();
                });
            }
        }
        else
        {
            chest_store_bar.value = 0;
        }
    }

    /// <summary>
    /// Same flow as InitChestStore, except that with no chest id the scrollbar goes to 1, the end
    /// of the list.
    /// </summary>
    IEnumerator InitEndChestStore(int chestid = 0)
    {
        yield return null;

        if (Archive.GetGuidLevel() == GuidLevel.GotoBuyChest)
        {
            chestScrollbar.horizontalNormalizedPosition = 0.7f;
            yield break;
        }
        if (chestid != 0)
        {
            if (chestid == -1)
            {
                chestid = 31101;
            }
            if (chestStoreInfo.ContainsKey((uint)chestid))
            {
                float target = ((chestStoreInfo[(uint)chestid].anchoredPosition.x - chestContent.anchoredPosition.x - chestStoreInfo[(uint)chestid].rect.width / 2 + 100) / (chestContent.rect.width - chestViewPort.rect.width));
                chestScrollbar.horizontalNormalizedPosition = target;
                yield return null;
                FingerGuid.Show(chestStoreInfo[(uint)chestid], null, FingerGuid.MyDirection.up, false, () =>
                {
                    FingerGuid.CloseBlock();
                });
                Timer.Register(2, () =>
                {
                    FingerGuid.CloseBlock();
                });
            }
        }
        else
        {
            chest_store_bar.value = 1;
        }
    }

    /// <summary>
    /// One frame after Intial, a player at the GotoBuyChest guide level gets the chest tab rebuilt,
    /// scrolled to 0.7, and a prompt whose callback shows the finger on the guide chest.
    /// </summary>
    IEnumerator ChestGuildStore()
    {
        yield return null;
        GuidLevel level = Archive.GetGuidLevel();
        if (level == GuidLevel.GotoBuyChest)
        {
            is_inguide = true;
            refreshChestStore(StoreManager.Instance.chestStoreData);
            chestScrollbar.horizontalNormalizedPosition = 0.7f;
            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00626"], new System.Action(MengXinGuide));
        }
    }

    /// <summary>
    /// Only passes the call to the base class; no tab state is restored here.
    /// </summary>
    public override void OnBack(params object[] paras)
    {
        base.OnBack(paras);
    }

    //打折礼包的价格显示
    private string GetCurrentPriceFormat(Pk2Proto.NewGiftBag activityStore, float itemprice)
    {
        // Rebuilds a reference price in the store's own price-string format. It scales the first
        // gift's price by the ratio of the localized pack price to PackPrice and rounds up to the
        // cent.
        string pack_price = string.Empty;
        // Empty while the pack has no GiftPackPriceInfo entry, as SetStorePackageInfo also checks.
        if (!PayManager.Instance.GiftPackPriceInfo.ContainsKey(activityStore.Packid)) return string.Empty;
        pack_price = PayManager.Instance.GiftPackPriceInfo[activityStore.Packid];

        char[] nums = pack_price.ToCharArray();
       
        // startIndex stays 0 both when the string starts with a digit and when it has none; with
        // no digit at all, the else branch parses an empty string and float.Parse throws.
        int startIndex = 0;
        for (int i = 0; i < nums.Length; i++)
        {
            bool isNumber = char.IsNumber(nums[i]);
            if (isNumber)
            {
                startIndex = i;
                break;
            }
        }

        // The currency symbol is the single character right before the first digit. When the
        // string starts with a digit, the symbol is instead everything after the last digit.
        // The number part must parse as a float under the current culture.
        string symbol;
        float price;
        // Prefix case: "$5" gives symbol "$" and price 5.
        if (startIndex > 0)
        {
            symbol = nums[startIndex - 1].ToString();
            price = float.Parse(pack_price.Substring(startIndex));
        }
        else
        {
            // Suffix case: "12 €" trims the euro sign and the space, leaving symbol " €" and price
            // 12.
            int endIndex = nums.Length;
            while (endIndex > 0 && !char.IsNumber(nums[endIndex - 1]))
            {
                endIndex--;
            }
            symbol = pack_price.Substring(endIndex);
            price = float.Parse(pack_price.Substring(0, endIndex));
        }
        float truetemprice = 0;
        foreach (var item in activityStore.Gifts)
        {
            truetemprice += item.Price;
        }

        //发生变化  修改 断档价格取第一个的
        truetemprice = activityStore.Gifts[0].Price;
        // The result is ceil(price / PackPrice * itemprice * 100) / 100. Example: price 5,
        // PackPrice 5 and itemprice 12 give 1200, then 12.
        string result = ((Math.Ceiling(price / activityStore.PackPrice * itemprice * 100)) / 100).ToString();

        // The symbol goes back on the same side it was found, so "$" gives "$12" and " €" gives
        // "12 €".
        result = startIndex > 0 ? symbol + result : result + symbol;
        return result;
    }
}
