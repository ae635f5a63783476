/*
 * Plays a chest-opening sequence: Show (reached through OnOpen) picks the chest art, resets
 * counters and flattens a ChestContent into two parallel lists in the order diamond, coin,
 * equipment, skills, costume parts, appearances, jerseys. Each tap on the window's own Button runs
 * NextContent, which returns the previous roll's card views to their pools and calls ShowRoll,
 * which picks a Show* method by the type at currentRoll. Card rolls spawn one pooled view per
 * fragment and chain MoveAnimation coroutines through the shared MoveState flags, so each card
 * starts only after the previous card's rotate tween ends. The button stays disabled while a roll
 * animates. Once every roll has been shown, the next tap closes the window and invokes the
 * completion callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class OpenChestShow : UIWindowBase
{
    /// <summary>
    /// Tags each entry of resTypeList so ShowRoll can choose the matching Show method. ShowRoll has
    /// no case for `no`, so that value reaching it throws ArgumentOutOfRangeException.
    /// </summary>
    public enum ContentType
    {
        Coin,
        Diamond,
        Equipment,
        BaseAppearance,
        Skill,
        CostumePart,
        Jersey,
        no
    }

    /// <summary>
    /// Looked up in TextManager on every read. hasJerseyStr below reads the same text key.
    /// </summary>
    public string hasAppearanceStr
    {
        get
        {
            return Singleton<TextManager>.Instance["TXT_00119"];
        }
    }
    public string hasJerseyStr
    {
        get
        {
            return Singleton<TextManager>.Instance["TXT_00119"];
        }
    }
    /// <summary>
    /// Shown in extraText whenever fragments of the current roll are turned into coins.
    /// </summary>
    public string toCoinDescStr
    {
        get
        {
            return Singleton<TextManager>.Instance["TXT_00120"];
        }
    }
	

    /// <summary>
    /// resTypeList and resList are parallel: index i of both describes roll i. Show fills them in
    /// one pass, and ShowRoll and each Show* method read them at currentRoll.
    /// </summary>
    private List<ContentType> resTypeList = new List<ContentType>();
    private List<object> resList = new List<object>();
    private ContentType type = ContentType.no;
    /// <summary>
    /// Ease used by the path tween in MoveAnimation and by the coin and diamond path tweens.
    /// </summary>
    public Ease moveEase = Ease.OutExpo;   
    /// <summary>
    /// Base duration for card motion. Card path tweens last 1.3 times this (0.325 s at the default
    /// 0.25), while the scale tweens and most panel fades use it directly.
    /// </summary>
    public float moveOverTime = 0.25f;

    /// <summary>
    /// Coroutines started for the current roll's cards. The list is cleared when the next card roll
    /// begins.
    /// </summary>
    private List<Coroutine> MoveCoroutines = new List<Coroutine>(4);
    /// <summary>
    /// Every path, scale and rotate tween started by MoveAnimation in the current roll, so
    /// ChangeMoveTweenersState can pause them all during a merge animation and resume them
    /// afterwards.
    /// </summary>
    private List<Tweener> MoveTweeners = new List<Tweener>(12);
    /// <summary>
    /// One flag per card of the current roll. MoveAnimation for card i waits until MoveState[i] is
    /// true. Card 0's flag is set right away, and card i's rotate tween sets flag i+1. The list
    /// grows to the largest roll seen and never shrinks.
    /// </summary>
    private List<bool> MoveState = new List<bool>(12);
    /// <summary>
    /// Gap between successive cards of a roll. MoveAnimation uses it as the length of a rotate
    /// tween toward the card's own rotation, which acts only as a timer. At 0.3, cards of a roll
    /// start about 0, 0.3, 0.6 … seconds apart.
    /// </summary>
    [SerializeField] private float AnimInterval = 0.3f;
    /// <summary>
    /// Parent of pooled views. Init deactivates it, so reparenting a view here hides it without
    /// calling SetActive on the view.
    /// </summary>
    private Transform poolDummy;

    [SerializeField]
    private GameObject ItemShowPrefab;
    /// <summary>
    /// Stack of idle skill item views, filled by ReleaseItem and drained by GetItem. The four
    /// stacks below work the same way for their own view types.
    /// </summary>
    private Stack<ChestItemShow> ItemsPool;

    [SerializeField]
    private GameObject EquipShowPrefab;
    private Stack<ChestEquipShow> EquipsPool;

    [SerializeField]
    private GameObject BaseAppearanceShowPrefab;
    private Stack<ChestBaseAppearanceShow> BaseAppearancesPool;

    [SerializeField]
    private GameObject JerseyShowPrefab;
    private Stack<ChestJerseyShow> JerseysPool;

    [SerializeField]
    private GameObject CostumePartShowPrefab;
    private Stack<ChestCostumePartShow> CostumePartsPool;

    /// <summary>
    /// World positions of CardPathRoot's children, taken once in Init in child order. Index 0 is
    /// where every card and the coin/diamond panel start, and DOPath follows the whole array.
    /// </summary>
    private Vector3[] cardPath;

    private const string NOTFACADE_BG_PATH = "";

    private Animator chestAndLight;
    private Image chestImage;
    private Image chestImage_big;
    /// <summary>
    /// Set by Show to either chestImage or chestImage_big. NextContent reads its sprite name to
    /// choose which chest light to turn on.
    /// </summary>
    private Image curChestImage;
    private Transform chestLight1;
    private Transform chestLight2;
    private Transform chestLight3;
    /// <summary>
    /// Parent of the card views currently on screen. NextContent walks its children to return them
    /// to the pools.
    /// </summary>
    private Transform ResDummy;
    /// <summary>
    /// Where the remaining-count badge is placed for normal chests. rollCountDummy_big is used
    /// instead for the big chest sprite.
    /// </summary>
    private Transform rollCountDummy;
    private Transform rollCountDummy_big;
    /// <summary>
    /// Button on the window root, so a tap anywhere on the window advances. Its interactable flag
    /// gates every step of the sequence.
    /// </summary>
    private Button nextButton;
    private Transform chestTF;
    /// <summary>
    /// Badge text showing resTotalCount, the units not yet revealed.
    /// </summary>
    private Text countText;
    private Text tipText;
    private Transform equipIconDummy;
    private Text gainedCountText;

    private GameObject equipRoot;
    private Transform equipAttrPanel;
    private Text equipRarityText;
    private Image equipRarityImage;
    private Text equipFragCountText;
    private Text curLvText;
    private Text canUpgradeText;
    private RectTransform equipSliderBgRT;
    private RectTransform equipSliderRT;
    private Text curEquipFragCountText;
    private Animator equipCanUpgradeAnimator;
    private Image equipToCoinImage;
    private CanvasGroup equipAttrCanvasGroup;
    private Text extraText;

    private GameObject coinAndDiamondRoot;
    private Transform cdTf;
    private Transform coinAttrPanel;
    private Text descriptionText;
    private Image coinIcon;
    private Text cdTitleText;
    private Text coinCounText;
    private Image cdIcon;
    private CanvasGroup cdAttrCanvasGroup;

    private GameObject baseAppearanceRoot;
    private Transform appearanceAttrPanel;
    private Text appearanceFragCountText;
    private Text appearancePartText;
    private Text hadAppearanceText;
    private Text appearanceToCoinCountText;
    private Image appearanceCoinImage;
    private CanvasGroup appearanceCanvasGroup;
    private CanvasGroup hadAppCanvasGroup;
    private CanvasGroup toCoinCanvasGroup;
    private Image appearanceFragImage;
    private Image appearanceFragBgImage;
    private Text appearanceCurFragCountText;

    private GameObject JerseyRoot;
    private Transform JerseyAttrPanel;
    private Text JerseyFragCountText;
    private Text JerseyPartText;
    private Text hadJerseyText;
    private Text JerseyToCoinCountText;
    private Image JerseyCoinImage;
    private CanvasGroup JerseyCanvasGroup;
    private CanvasGroup hadJerseyCanvasGroup;
    private CanvasGroup jerseytoCoinCanvasGroup;
    private Image JerseyFragImage;
    private Image JerseyFragBgImage;
    private Text JerseyCurFragCountText;

    private Transform chestFinishTransform;
    /// <summary>
    /// Merge overlay, found in Init even while inactive. ShowMergeAnim runs it when a new item is
    /// completed.
    /// </summary>
    private ChestNewRes newRes;

    /// <summary>
    /// Pops an idle view or instantiates a new one, in both cases parented under ResDummy with
    /// local layout kept (worldPositionStays false). Active state is left as it was; callers
    /// deactivate the view until its turn.
    /// </summary>
    private ChestItemShow GetItem()
    {
        if (ItemsPool.Count > 0)
        {
            var temp = ItemsPool.Pop();
            temp.transform.SetParent(ResDummy, false);
            return temp;
        }
        else
        {
            var temp = Instantiate(ItemShowPrefab, ResDummy, false);
            return temp.GetComponent<ChestItemShow>();
        }
    }

    /// <summary>
    /// Moves the view under the inactive poolDummy, which hides it, and pushes it for reuse. The
    /// object is never destroyed here.
    /// </summary>
    private void ReleaseItem(ChestItemShow item)
    {
        item.transform.SetParent(poolDummy, false);
        ItemsPool.Push(item);
    }

    /// <summary>
    /// Same pattern as GetItem, for equipment views.
    /// </summary>
    private ChestEquipShow GetEquip()
    {
        if (EquipsPool.Count > 0)
        {
            var temp = EquipsPool.Pop();
            temp.transform.SetParent(ResDummy, false);
            return temp;
        }
        else
        {
            var temp = Instantiate(EquipShowPrefab, ResDummy, false);
            return temp.GetComponent<ChestEquipShow>();
        }
    }

    private void ReleaseEquip(ChestEquipShow equip)
    {
        equip.transform.SetParent(poolDummy, false);
        EquipsPool.Push(equip);
    }

    /// <summary>
    /// Same pattern as GetItem, for appearance views.
    /// </summary>
    private ChestBaseAppearanceShow GetBaseAppearance()
    {
        if (BaseAppearancesPool.Count > 0)
        {
            var temp = BaseAppearancesPool.Pop();
            temp.transform.SetParent(ResDummy, false);
            return temp;
        }
        else
        {
            var temp = Instantiate(BaseAppearanceShowPrefab,ResDummy, false);
            return temp.GetComponent<ChestBaseAppearanceShow>();
        }
    }

    /// <summary>
    /// Unlike the other release methods, this one also deactivates the view before pooling it.
    /// </summary>
    private void ReleaseBaseAppearance(ChestBaseAppearanceShow BaseAppearance)
    {
        BaseAppearance.gameObject.SetActive(false);
        BaseAppearance.transform.SetParent(poolDummy, false);
        BaseAppearancesPool.Push(BaseAppearance);
    }

    /// <summary>
    /// Same pattern as GetItem, for jersey views.
    /// </summary>
    private ChestJerseyShow GetJersey()
    {
        if (JerseysPool.Count > 0)
        {
            var temp = JerseysPool.Pop();
            temp.transform.SetParent(ResDummy, false);
            return temp;
        }
        else
        {
            var temp = Instantiate(JerseyShowPrefab, ResDummy, false);
            return temp.GetComponent<ChestJerseyShow>();
        }
    }
    
    private void ReleaseJersey(ChestJerseyShow Jersey)
    {
        Jersey.transform.SetParent(poolDummy, false);
        JerseysPool.Push(Jersey);
    }

    /// <summary>
    /// Same pattern as GetItem, for costume part views.
    /// </summary>
    private ChestCostumePartShow GetCostumePart()
    {
        if (CostumePartsPool.Count > 0)
        {
            var temp = CostumePartsPool.Pop();
            temp.transform.SetParent(ResDummy, false);
            return temp;
        }
        else
        {
            var temp = Instantiate(CostumePartShowPrefab,ResDummy, false);
            return temp.GetComponent<ChestCostumePartShow>();
        }
    }

    private void ReleaseCostumePart(ChestCostumePartShow CostumePart)
    {
        CostumePart.transform.SetParent(poolDummy, false);
        CostumePartsPool.Push(CostumePart);
    }

    /// <summary>
    /// Empties all five stacks and destroys every child of poolDummy. Views still parented to
    /// ResDummy are neither destroyed nor tracked afterwards.
    /// </summary>
    private void ClearPools()
    {
        ItemsPool.Clear();
        EquipsPool.Clear();
        CostumePartsPool.Clear();
        JerseysPool.Clear();
        BaseAppearancesPool.Clear();
        // Iterates backward because Destroy does not detach children at once, and the count-down
        // keeps each index valid anyway.
        for (int i = poolDummy.childCount - 1; i >= 0; i--)
        {
            Destroy(poolDummy.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Guards Init, which Show calls on every open, so lookups, pools and the button listener are
    /// set up only once per instance.
    /// </summary>
    private bool _inited = false;
    private Sprite chestSprite;
    /// <summary>
    /// Caches every child reference by name and builds the pools and the card path. Later code
    /// assumes each named child exists; a missing name fails at its lookup.
    /// </summary>
    private void Init()
    {
        if (_inited)
            return;
        _inited = true;
        highLvBg = CoordinateSysExt.FindChildRecursive(transform, "HighLvBg").gameObject;
        shadowAnimator = CoordinateSysExt.FindChildRecursive(transform, "Shadows").GetComponent<Animator>();
        chestFinishTransform = CoordinateSysExt.FindChildRecursive(transform, "ChestFinish");

        poolDummy = CoordinateSysExt.FindChildRecursive(transform, "PoolDummy");
        // Deactivating poolDummy is what hides released views, so it must happen before any
        // release.
        poolDummy.gameObject.SetActive(false);
        ResDummy = CoordinateSysExt.FindChildRecursive(transform, "ResDummy");

        ItemsPool = new Stack<ChestItemShow>();
        EquipsPool = new Stack<ChestEquipShow>();
        BaseAppearancesPool = new Stack<ChestBaseAppearanceShow>();
        JerseysPool = new Stack<ChestJerseyShow>();
        CostumePartsPool = new Stack<ChestCostumePartShow>();

        Transform cardPathRoot = CoordinateSysExt.FindChildRecursive(transform, "CardPathRoot");
        cardPath = new Vector3[cardPathRoot.childCount];
        // The order of CardPathRoot's children defines the path direction; cardPath[0] is the
        // start point.
        for (int i = 0; i < cardPathRoot.childCount; i++)
        {
            cardPath[i] = cardPathRoot.GetChild(i).position;
        }

        // Forces z to 0, then stretches the RectTransform to fill its parent with zero offsets.
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        RectTransform rt = transform as RectTransform;
        rt.anchoredPosition3D = new Vector3(rt.anchoredPosition3D.x, rt.anchoredPosition3D.y, 0);
        rt.anchorMax = Vector2.one;
        rt.anchorMin = Vector2.zero;
        rt.offsetMax = Vector2.zero;
        rt.offsetMin = Vector2.zero;

        coinPrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/CoinPrefab");
        // The listener is added here only, guarded by _inited, so NextContent runs once per tap
        // even after repeated opens.
        nextButton = transform.GetComponent<Button>();
        nextButton.onClick.AddListener(NextContent);
        chestAndLight = CoordinateSysExt.FindChildRecursive(transform, "ChestAndLight").GetComponent<Animator>();
        rollCountDummy_big = CoordinateSysExt.FindChildRecursive(transform, "RollCountDummy_big");
        rollCountDummy = CoordinateSysExt.FindChildRecursive(transform, "RollCountDummy");
        chestImage = CoordinateSysExt.FindChildRecursive(chestAndLight.transform, "ChestImage").GetComponent<Image>();
        chestImage_big = CoordinateSysExt.FindChildRecursive(chestAndLight.transform, "ChestImage_big").GetComponent<Image>();
        chestLight1 = CoordinateSysExt.FindChildRecursive(chestAndLight.transform, "ChestLight01");
        chestLight2 = CoordinateSysExt.FindChildRecursive(chestAndLight.transform, "ChestLight02");
        chestLight3 = CoordinateSysExt.FindChildRecursive(chestAndLight.transform, "ChestLight03");

        chestTF = CoordinateSysExt.FindChildRecursive(transform, "ChestBGImage");
        countText = CoordinateSysExt.FindChildRecursive(transform, "RollCountBGImage").GetComponentInChildren<Text>();
        chestBGAnimator = chestTF.GetComponent<Animator>();
        // Only the normal chest image is snapped to the background's position. The big image keeps
        // its own layout.
        chestImage.transform.position = chestTF.position;
        tipText = transform.FindNextLayerChild( "TipText").GetComponentInChildren<Text>();
        equipIconDummy = transform.FindNextLayerChild( "EquipIconPosDummy");

        equipAttrPanel = transform.FindNextLayerChild( "EquipAttrPanel");
        equipRoot = equipAttrPanel.gameObject;
        equipRarityText = equipAttrPanel.FindNextLayerChild( "EquipRarityImage").GetComponentInChildren<Text>();
        equipRarityImage = equipAttrPanel.FindNextLayerChild( "EquipRarityImage").GetComponent<Image>();
        curLvText = equipAttrPanel.FindNextLayerChild( "CurLvText").GetComponent<Text>();
        equipFragCountText = equipAttrPanel.FindNextLayerChild( "EquipFragCountText").GetComponent<Text>();
        canUpgradeText = equipAttrPanel.FindNextLayerChild( "CanUpgradeText").GetComponent<Text>();
        equipAttrCanvasGroup = equipAttrPanel.GetComponent<CanvasGroup>();
        equipCanUpgradeAnimator = equipAttrPanel.GetComponentInChildren<Animator>();

        equipSliderBgRT = equipAttrPanel.FindNextLayerChild( "SliderBGImage") as RectTransform;
        equipSliderRT = equipSliderBgRT.FindChildRecursive( "SliderImage") as RectTransform;
        curEquipFragCountText = equipSliderBgRT.GetComponentInChildren<Text>();
        equipToCoinImage = equipSliderBgRT.FindChildRecursive("ToCoinImage").GetComponent<Image>();

        coinAndDiamondRoot = transform.FindChildRecursive("CDRoot").gameObject;
        cdTf = transform.FindChildRecursive("BGImage");
        coinAttrPanel = coinAndDiamondRoot.transform.FindNextLayerChild("CoinOrDiamondAttrPanel");
        cdAttrCanvasGroup = coinAttrPanel.GetComponent<CanvasGroup>();
        descriptionText = coinAttrPanel.FindNextLayerChild( "DescriptionText").GetComponent<Text>();
        coinIcon = coinAttrPanel.FindChildRecursive("CoinImage").GetComponent<Image>();
        coinCounText = coinAttrPanel.FindChildRecursive("CoinCountText").GetComponent<Text>();
        gainedCountText = coinAttrPanel.FindChildRecursive("GainedCountText").GetComponent<Text>();
        cdTitleText = coinAndDiamondRoot.transform.FindChildRecursive( "TitleImage").GetComponentInChildren<Text>();
        cdIcon = coinAndDiamondRoot.transform.FindChildRecursive("Icon").GetComponent<Image>();

        extraText = transform.FindNextLayerChild( "ExtraText").GetComponent<Text>();

        appearanceAttrPanel = transform.FindNextLayerChild( "AppearanceAttrPanel");
        baseAppearanceRoot = appearanceAttrPanel.gameObject;
        appearanceFragCountText = appearanceAttrPanel.transform.FindChildRecursive( "FragText").GetComponent<Text>();
        appearancePartText = appearanceAttrPanel.FindChildRecursive("AppearancePartText").GetComponent<Text>();
        hadAppearanceText = appearanceAttrPanel.FindChildRecursive("HadAppearanceImage").GetComponentInChildren<Text>();
        appearanceToCoinCountText = appearanceAttrPanel.FindChildRecursive("ToCoinCountText").GetComponent<Text>();
        appearanceCoinImage = appearanceAttrPanel.FindChildRecursive("CoinImage").GetComponent<Image>();
        appearanceFragBgImage = appearanceAttrPanel.FindChildRecursive("FragBGImage").GetComponent<Image>();
        appearanceFragImage = appearanceFragBgImage.transform.FindChildRecursive("FragImage").GetComponent<Image>();
        appearanceCurFragCountText = appearanceFragBgImage.transform.FindChildRecursive( "CurFragText").GetComponent<Text>();
        appearanceCanvasGroup = appearanceAttrPanel.GetComponent<CanvasGroup>();
        // The owned badge and the to-coin counter each have a CanvasGroup on the parent of their
        // text or icon, which the show methods fade through alpha.
        hadAppCanvasGroup = hadAppearanceText.transform.parent.GetComponent<CanvasGroup>();
        toCoinCanvasGroup = appearanceCoinImage.transform.parent.GetComponent<CanvasGroup>();

        JerseyAttrPanel = transform.FindNextLayerChild("JerseyAttrPanel");
        JerseyRoot = JerseyAttrPanel.gameObject;
        JerseyFragCountText = JerseyAttrPanel.transform.FindChildRecursive("FragText").GetComponent<Text>();
        JerseyPartText = JerseyAttrPanel.FindChildRecursive("JerseyPartText").GetComponent<Text>();
        hadJerseyText = JerseyAttrPanel.FindChildRecursive("HasJerseyImage").GetComponentInChildren<Text>();
        JerseyToCoinCountText = JerseyAttrPanel.FindChildRecursive("ToCoinCountText").GetComponent<Text>();
        JerseyCoinImage = JerseyAttrPanel.FindChildRecursive("CoinImage").GetComponent<Image>();
        JerseyFragBgImage = JerseyAttrPanel.FindChildRecursive("FragBGImage").GetComponent<Image>();
        JerseyFragImage = JerseyFragBgImage.transform.FindChildRecursive("FragImage").GetComponent<Image>();
        JerseyCurFragCountText = JerseyFragBgImage.transform.FindChildRecursive("CurFragText").GetComponent<Text>();
        JerseyCanvasGroup = JerseyAttrPanel.GetComponent<CanvasGroup>();
        hadJerseyCanvasGroup = hadJerseyText.transform.parent.GetComponent<CanvasGroup>();
        jerseytoCoinCanvasGroup = JerseyCoinImage.transform.parent.GetComponent<CanvasGroup>();
        timePrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/OpenChest/ClockImage");

        // costumePartRoot is this CanvasGroup's transform, so code that hides costumePartGroup or
        // costumePartRoot acts on the same object.
        costumePartGroup = CoordinateSysExt.FindChildRecursive(transform, "CostumePartAttrPanel").GetComponent<CanvasGroup>();
        costumePartRoot = costumePartGroup.transform;
        costumePartName = CoordinateSysExt.FindChildRecursive(costumePartGroup.transform, "CostumePartName").GetComponent<Text>();
        costumePartFragText = CoordinateSysExt.FindChildRecursive(costumePartGroup.transform, "FragText").GetComponent<Text>();
        costumePartFragBgRectTf = CoordinateSysExt.FindChildRecursive(costumePartGroup.transform, "FragBGImage") as RectTransform;
        costumePartCurFragText = CoordinateSysExt.FindChildRecursive(costumePartFragBgRectTf, "CurFragText").GetComponent<Text>();
        costumePartFragImage = CoordinateSysExt.FindChildRecursive(costumePartFragBgRectTf, "FragImage") as RectTransform;
        costumePartTimeText = CoordinateSysExt.FindChildRecursive(costumePartRoot, "TimeText").GetComponent<Text>();
        costumePartTime = costumePartTimeText.transform.parent;
        // Registers this window with ChestManager only if no other instance is registered yet.
        if (ChestManager.Instance.contentShow == null)
            ChestManager.Instance.contentShow = this;

        itemRoot = CoordinateSysExt.FindNextLayerChild(transform, "ItemRoot").gameObject;
        itemGainedCountText=CoordinateSysExt.FindNextLayerChild(itemRoot.transform, "ItemGainedCountText").GetComponent<Text>();
        itemNameText=CoordinateSysExt.FindChildRecursive(itemRoot.transform, "ItemName").GetComponent<Text>();
        itemAttrCanvasGroup = itemRoot.GetComponent<CanvasGroup>();
        // The true argument finds the component on an inactive object. Hiding it keeps the overlay
        // off until a merge.
        newRes = transform.GetComponentInChildren<ChestNewRes>(true);
        newRes.gameObject.SetActive(false);

    }

    void OnDisable()
    {
    }

    private void OnEnable()
    {
    }

    private GameObject coinPrefab;
    private Animator chestBGAnimator;
    /// <summary>
    /// Chest id passed to OnOpen. NextContent uses it to check for the guide chest type.
    /// </summary>
    private uint chestId;
    /// <summary>
    /// Callback from OnOpen, invoked by NextContent after the window closes.
    /// </summary>
    private Action onComplete;

    private GameObject itemRoot;
    private Text itemGainedCountText;
    private Text itemNameText;
    private CanvasGroup itemAttrCanvasGroup;

    private Transform costumePartRoot;
    private CanvasGroup costumePartGroup;
    private Text costumePartName;
    private Text costumePartFragText;
    private RectTransform costumePartFragBgRectTf;
    private RectTransform costumePartFragImage;
    private Text costumePartCurFragText;
    private Text costumePartTimeText;
    private Transform costumePartTime;
    [SerializeField] private GameObject timePrefab;
    /// <summary>
    /// Index of the next roll to show. NextContent increments it only after ShowRoll has read it.
    /// </summary>
    private int currentRoll = 0;
    /// <summary>
    /// Number of entries in resList, one per roll.
    /// </summary>
    private int maxRoll = 0;
    /// <summary>
    /// Units still to be revealed: one each for diamond and coin, and each fragment or skill count
    /// for card entries. Each arriving card and each coin/diamond roll decrements it.
    /// </summary>
    private int resTotalCount = 0;
    private ChestContent chestContent;
	
    /// <summary>
    /// First card view of the previous roll, kept on screen. NextContent pools ResDummy's children
    /// only when this is set, then clears it.
    /// </summary>
    GameObject lastGameObject;
    /// <summary>
    /// Latest equipment slider tween, kept so SetEquipSlider can complete it before starting
    /// another.
    /// </summary>
    Tweener numIncreaseTweener;
    /// <summary>
    /// Per roll: each card Show method resets it, and it becomes true only when the merge
    /// animation's callback runs.
    /// </summary>
    bool isMerged = false;
    private GameObject highLvBg;
    private Animator shadowAnimator;

    /// <summary>
    /// Expects paras[0] to be a boxed uint (another numeric type throws on unboxing), paras[1] a
    /// ChestContent and paras[2] an Action. The `as` casts give null for a wrong type. Fewer than
    /// three parameters throws.
    /// </summary>
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Show((uint)paras[0], paras[1] as ChestContent, paras[2] as Action);
    }
    /// <summary>
    /// Resets per-open state, builds the roll lists and starts the chest appear animation. Nothing
    /// is revealed until the first NextContent tap.
    /// </summary>
    private void Show(uint chestId, ChestContent _content, Action onComplete = null)
    {
        Init();
        var lvId = Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(ECSIndexes.Types.IndexType.ChestDrop, chestId);
        // These three global ids turn on the high-level background; every other id turns it off.
        if (lvId == 30801 || lvId == 30201 || lvId == 30301)
        {
            highLvBg.SetActive(true);
        }
        else
        {
            highLvBg.SetActive(false);
        }

        tipText.text = Singleton<TextManager>.Instance["TXT_00121"];
        // Clears the previous open's lists. Pooled views and MoveState are kept between opens.
        resList.Clear();
        resTypeList.Clear();
        this.onComplete = onComplete;

        // Hides every finish chest. NextContent shows only the one named like the chest sprite,
        // and only on the last roll.
        for (int i = 0; i < chestFinishTransform.childCount; i++)
        {
            var finChest = chestFinishTransform.GetChild(i);
            finChest.gameObject.SetActive(false);
        }
        // The button stays disabled for 0.667 s, so an early tap cannot advance during the appear
        // animation.
        SetNextButtonEnable(false);
        countText.transform.parent.gameObject.SetActive(false);
        Timer.Register(0.667f, () => SetNextButtonEnable(true));
        this.chestId = chestId;
        chestContent = _content;

        // Example: Diamond 50, Coin 0, two equipment entries with FragCount 3 and 2, and one skill
        // with SkillCount 4 give maxRoll 4, resTotalCount 1+3+2+4 = 10, and types Diamond,
        // Equipment, Equipment, Skill.
        currentRoll = 0;
        maxRoll = 0;
        resTotalCount = 0;
        // A diamond or coin amount of 0 adds no roll. Card entries always add a roll, whatever
        // their count.
        if (_content.Diamond > 0)
        {
            ++maxRoll;
            ++resTotalCount;
            resList.Add(_content.Diamond);
            resTypeList.Add(ContentType.Diamond);
        }
        if (_content.Coin > 0)
        {
            ++maxRoll;
            ++resTotalCount;
            resList.Add(_content.Coin);
            resTypeList.Add(ContentType.Coin);
        }

        // maxRoll grows by the list length, while resTotalCount adds each entry's unit count
        // below.
        maxRoll += _content.Equips.Count;
        for (int i = 0; i < _content.Equips.Count; i++)
        {
            resTotalCount += _content.Equips[i].FragCount;
            resList.Add(_content.Equips[i]);
            resTypeList.Add(ContentType.Equipment);
        }
        maxRoll += _content.Skills.Count;
        for (int i = 0; i < _content.Skills.Count; i++)
        {
            resTotalCount += _content.Skills[i].SkillCount;
            resList.Add(_content.Skills[i]);
            resTypeList.Add(ContentType.Skill);
        }
        maxRoll += _content.CostumeParts.Count;
        for (int i = 0; i < _content.CostumeParts.Count; i++)
        {
            resTotalCount += _content.CostumeParts[i].FragCount;
            resList.Add(_content.CostumeParts[i]);
            resTypeList.Add(ContentType.CostumePart);
        }
        maxRoll += _content.Appearances.Count;
        for (int i = 0; i < _content.Appearances.Count; i++)
        {
            resTotalCount += _content.Appearances[i].FragCount;
            resList.Add(_content.Appearances[i]);
            resTypeList.Add(ContentType.BaseAppearance);
        }
        maxRoll += _content.Jerseys.Count;
        for (int i = 0; i < _content.Jerseys.Count; i++)
        {
            resTotalCount += _content.Jerseys[i].FragCount;
            resList.Add(_content.Jerseys[i]);
            resTypeList.Add(ContentType.Jersey);
        }

        // Hides every panel and light, so nothing from a previous open shows before the first tap.
        tipText.gameObject.SetActive(true);
        extraText.gameObject.SetActive(false);
        coinAndDiamondRoot.SetActive(false);
        equipRoot.SetActive(false);
        itemRoot.SetActive(false);
        baseAppearanceRoot.SetActive(false);
        costumePartRoot.gameObject.SetActive(false);
        JerseyRoot.gameObject.SetActive(false);
        chestImage.gameObject.SetActive(false);
        chestImage_big.gameObject.SetActive(false);
        chestLight1.gameObject.SetActive(false);
        chestLight2.gameObject.SetActive(false);
        chestLight3.gameObject.SetActive(false);
        var _chestSprite = ResourceManager.Instance.Load<Sprite>(ChestManager.Instance.GetIconFromLvId(chestId));
        chestSprite = _chestSprite;
        // The sprite named Icon_Chest04 uses the big chest image, the big badge anchor and the big
        // shadow animation; any other sprite uses the normal set.
        if (_chestSprite.name == "Icon_Chest04")
        {
            curChestImage = chestImage_big;
            chestImage_big.sprite = _chestSprite;
            chestImage_big.SetNativeSize();
            countText.transform.parent.position = rollCountDummy_big.position;
            shadowAnimator.Play("ShadowAppearBig", 0, 0);
        }
        else
        {
            countText.transform.parent.position = rollCountDummy.position;
            chestImage.sprite = _chestSprite;
            chestImage.SetNativeSize();
            curChestImage = chestImage;
            shadowAnimator.Play("ShadowAppear", 0, 0);
        }

        // Shown only after the sprite is set and SetNativeSize has run, so the appear animation
        // uses the right size.
        curChestImage.gameObject.SetActive(true);
        chestAndLight.Play("ChestAppear", 0, 0);
    }

    public override bool EscKeyBack
    {
        get { return false; }
    }
    
    public override bool EnabledBlock
    {
        get { return false; }
    }

    /// <summary>
    /// Tap handler that drives the whole sequence: clean up the last roll, light the chest, then
    /// either finish or reveal roll currentRoll.
    /// </summary>
    private void NextContent()
    {
        // 从上次打开宝箱开始，将预制物归池
        int resTempCount = ResDummy.childCount;

        // Iterates backward because each release reparents a child out of ResDummy, which shifts
        // the later indices. Cleanup runs only once the previous roll's first card has arrived
        // (lastGameObject set). Coin and diamond rolls never set it.
        for (int i = resTempCount - 1; i >= 0; i--)
        {
            var temp = ResDummy.GetChild(i);
            // Each child is checked against all five view types and returned to whichever pool
            // matches.
            if (lastGameObject != null)
            {
                var equip = temp.GetComponent<ChestEquipShow>();
                if (equip != null)
                {
                    ReleaseEquip(equip);
                }
                var baseAppearance = temp.GetComponent<ChestBaseAppearanceShow>();

                if (baseAppearance != null)
                {
                    ReleaseBaseAppearance(baseAppearance);
                }
                var Jersey = temp.GetComponent<ChestJerseyShow>();

                if (Jersey != null)
                {
                    ReleaseJersey(Jersey);
                }
                var costumePart = temp.GetComponent<ChestCostumePartShow>();

                if (costumePart != null)
                {
                    ReleaseCostumePart(costumePart);
                }
                var skillItem = temp.GetComponent<ChestItemShow>();
                if (skillItem != null)
                {
                    ReleaseItem(skillItem);
                }
            }
        }
        lastGameObject = null;
        // Icon_Chest04 lights chestLight3, Icon_Chest03 or Icon_Chest05 light chestLight2, and any
        // other sprite lights chestLight1. Lights stay on until the last roll.
        if (curChestImage.sprite.name == "Icon_Chest04")
        {
            chestLight3.gameObject.SetActive(true);

        }else if (curChestImage.sprite.name == "Icon_Chest03" ||
                  curChestImage.sprite.name == "Icon_Chest05")
        {
            chestLight2.gameObject.SetActive(true);
        }
        else
        {
            chestLight1.gameObject.SetActive(true);
        }
        // With every roll shown, this tap closes the window, then runs the callback. With empty
        // content, maxRoll is 0 and the first tap closes at once.
        if (currentRoll >= maxRoll )
        {
            CloseWindow();
            if (onComplete != null)
            {
                onComplete.Invoke();
            }
            // MsgChestOpenOver is dispatched only for a guide-type chest whose record shows a
            // gained count of exactly 1.
            if (ChestManager.Instance.GetChestTypeFromLvId(chestId) == ChestType.Guide)
            {
                if (ChestManager.Instance.chestRecord.guide_gained_count == 1)
                {
                    ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgChestOpenOver);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                }
            }
            return;
        }
        else
        {
            // Last roll: the lights go off and the finish chest whose child name equals the chest
            // sprite's name is shown.
            if (currentRoll == maxRoll - 1)
            {
                chestLight1.gameObject.SetActive(false);
                chestLight2.gameObject.SetActive(false);
                chestLight3.gameObject.SetActive(false);
                for (int i = 0; i < chestFinishTransform.childCount; i++)
                {
                    var finChest = chestFinishTransform.GetChild(i);
                    finChest.gameObject.SetActive(finChest.name == chestSprite.name);
                }
            }


            countText.transform.parent.gameObject.SetActive(true);
            countText.text = resTotalCount.ToString();
            chestAndLight.Play("ChestPop", 0, 0);
			
			// The stars effect is placed 5 units above the normal chest image and 0.2 units toward
			// negative z.
			Vector3 position = new Vector3(chestImage.transform.position.x, chestImage.transform.position.y + 5, chestImage.transform.position.z - 0.2f);
			Effects.Instance.PlayEX(EffectID.starsup, position, 2.5f, Quaternion.Euler(new Vector3(-90, 0, 0)), false);
			
			Singleton<SoundsManger>.Instance.Play(SoundID.trophy_open, false, false);
            // ShowRoll must run before the increment, since every Show method reads
            // resList[currentRoll].
            this.ShowRoll();
            currentRoll++;
        }
    }

    /// <summary>
    /// The badge is shown again before dispatch, because Show hides it until the first tap.
    /// </summary>
    private void ShowRoll()
    {
        tipText.gameObject.SetActive(false);
        countText.transform.parent.gameObject.SetActive(true);
        switch (resTypeList[currentRoll])
        {
            case ContentType.Coin:
                this.ShowCoin();
                break;
            case ContentType.Diamond:
                this.ShowDiamond();
                break;
            case ContentType.Equipment:
                this.ShowEquip();
                break;
            case ContentType.BaseAppearance:
                this.ShowBaseAppearance();
                break;
            case ContentType.Jersey:
                this.ShowJersey();
                break;
            case ContentType.Skill:
                ShowSkill();
                break;
            case ContentType.CostumePart:
                ShowCostumePart();
                break;
            default:
                // Reached for `no` or any value without a case above.
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Pausing also holds back cards that have not started yet, because a paused rotate tween
    /// cannot complete and set the next card's MoveState flag. Tweens started after the pause are
    /// not affected.
    /// </summary>
    private void ChangeMoveTweenersState(bool run)
    {
        for (int i = 0; i < MoveTweeners.Count; i++)
        {
            if (run)
                MoveTweeners[i].Play();
            else
                MoveTweeners[i].Pause();
        }
    }

    /// <summary>
    /// Spawns SkillCount item views, all starting at cardPath[0] and released in turn by
    /// MoveAnimation. Only the first view stays on screen; the counter text counts arrivals.
    /// </summary>
    private void ShowSkill()
    {
        equipRoot.gameObject.SetActive(false);
        baseAppearanceRoot.SetActive(false);
        coinAndDiamondRoot.SetActive(false);
        // costumePartRoot is the same object as costumePartGroup, which other Show methods hide.
        itemRoot.gameObject.SetActive(true);
        costumePartRoot.gameObject.SetActive(false);
        JerseyRoot.gameObject.SetActive(false);
        var skillItem = resList[currentRoll] as SkillItem;
        type = ContentType.Equipment;
        Pk2Proto.Skill skill = Singleton<SkillManager>.Instance.GetServerSkill(skillItem.SkillId);
        itemNameText.text = Singleton<TextManager>.Instance[skill.SkillData.Name];

        itemGainedCountText.gameObject.SetActive(true);
        itemGainedCountText.text = "x" + 0;
        itemAttrCanvasGroup.alpha = 0;

        // Shared by every card callback of this roll, so it counts arrivals in order: x1, x2, …
        int currentGainCount = 0;

        MoveCoroutines.Clear();
        MoveTweeners.Clear();
        SetNextButtonEnable(false);

        // MoveState must be sized before any coroutine starts, because MoveAnimation reads
        // MoveState[i] on its first step.
        ResetMoveState(skillItem.SkillCount);
        MoveState[0] = true;

        for (int i = 0; i < skillItem.SkillCount; i++)
        {
            ChestItemShow temp = GetItem();
            temp.transform.position = cardPath[0];
            // Each new view is moved to the front of the sibling list, so card 0 ends up last and
            // is drawn on top of the later cards.
            temp.transform.SetAsFirstSibling();
            temp.gameObject.SetActive(false);
            temp.Show(skill.SkillId);
            // temp is declared inside the loop body, so each callback captures its own view. Only
            // the last card passes setMove false, so no flag beyond the roll is set.
            MoveCoroutines.Add(StartCoroutine(MoveAnimation(temp.transform, i, i != skillItem.SkillCount - 1, index =>
            {
                // Cards after the first are pooled as soon as they arrive. The first stays as the
                // visible result and fades in the attribute panel.
                if (index > 0)
                {
                    ReleaseItem(temp);
                }
                else
                {
                    itemAttrCanvasGroup.DOFade(1, moveOverTime);
                    lastGameObject = temp.gameObject;
                }

                // The last card's arrival enables the next tap, because the path tweens share one
                // duration and the cards start in order.
                if (index == skillItem.SkillCount - 1)
                {
                    SetNextButtonEnable(true);
                }
                itemGainedCountText.text = "x" + (++currentGainCount);
            })));
        }
    }

    /// <summary>
    /// Sets entries 0 to count-1 to false, appending as needed. Example: with 3 existing entries
    /// and count 5, entries 0–2 are reset and two false entries are added; entries past count keep
    /// old values but are never read this roll.
    /// </summary>
    private void ResetMoveState(int count)
    {
        for (int i = 0; i < count; i++)
        {
            if (i == MoveState.Count)
                MoveState.Add(false);
            else
                MoveState[i] = false;
        }
    }

    /// <summary>
    /// Waits one frame at a time until this card's flag is set, then reveals the card, counts it
    /// down and starts its tweens. The arrival callback runs when the path tween completes.
    /// </summary>
    private IEnumerator MoveAnimation(Transform tf, int index,bool setMove,Action<int> action)
    {
        while (MoveState[index] == false)
        {
            yield return null;
        }

        tf.gameObject.SetActive(true);
        // The badge counts down when a card starts moving, not when it arrives.
        resTotalCount--;
        countText.text = resTotalCount.ToString();
        //稍微移动慢一点，不要那么突兀
        var tp = tf.DOPath(cardPath, moveOverTime*1.3f, PathType.Linear).
            OnComplete(() =>
            {
                action(index);
            }).
            SetEase(moveEase);
        // The path tween lasts moveOverTime × 1.3 and calls action(index) on completion.
        // Registering it lets a merge pause it.
        MoveTweeners.Add(tp);
        // Cards grow from 0.4 to full size over moveOverTime while moving.
        tf.localScale = Vector3.one * 0.4f;
        var ts = tf.DOScale(Vector3.one, moveOverTime);
        MoveTweeners.Add(ts);
        // A rotate tween toward the current rotation does not turn the card. Its only effect is to
        // release card index+1 after AnimInterval.
        if (setMove)
        {
            var to = tf.rotation;
            var tq = tf.DORotateQuaternion(to, AnimInterval);
            tq.OnComplete(() => { MoveState[index + 1] = true; });
            MoveTweeners.Add(tq);
        }
        Effects.Instance.AttachParticle(EffectID.starsTrail, tf.transform, false, 2.5f, false, true);
    }

    /// <summary>
    /// Coin rolls move the single cdTf panel along the card path instead of pooled views, and
    /// decrement the badge once. The next tap is enabled when the gained-amount text has faded in.
    /// </summary>
    private void ShowCoin()
    {
        equipRoot.SetActive(false);
        itemRoot.SetActive(false);
        coinAndDiamondRoot.SetActive(true);
        baseAppearanceRoot.SetActive(false);
        JerseyRoot.SetActive(false);
        costumePartGroup.gameObject.SetActive(false);
        coinIcon.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/coin");
        cdIcon.sprite = ResourceManager.Instance.Load<Sprite>("UI/Chest/icon_gold_big_________");
        cdIcon.SetNativeSize();
        cdIcon.rectTransform.localScale = Vector3.one;
        cdTitleText.text = Singleton<TextManager>.Instance["TXT_00034"];
        descriptionText.text = Singleton<TextManager>.Instance["TXT_00122"];
        coinCounText.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount.ToString();
        gainedCountText.gameObject.SetActive(true);
        gainedCountText.text = "+" + chestContent.Coin;
        // The gained text starts at alpha 0.1 and fades to 1 over moveOverTime. That fade's
        // completion is the only thing that re-enables the button for this roll.
        gainedCountText.color = new Color(gainedCountText.color.r, gainedCountText.color.g, gainedCountText.color.b, 0.1f);
        gainedCountText.DOFade(1, moveOverTime).onComplete=() =>
        {
            SetNextButtonEnable(true);
        };

        resTotalCount--;
        countText.text = resTotalCount.ToString();
        cdTf.transform.position = cardPath[0];
        cdTf.transform.DOPath(cardPath, moveOverTime, PathType.Linear).SetEase(moveEase);
        Effects.Instance.AttachParticle(EffectID.starsTrail, cdTf.transform, false, 2.5f, false, true);
        cdTf.transform.localScale = Vector3.one * 0.4f;
        // The attribute panel stays hidden until the scale tween finishes, then fades in.
        cdAttrCanvasGroup.alpha = 0;
        cdTf.transform.DOScale(Vector3.one, moveOverTime).onComplete = () =>
        {
            cdAttrCanvasGroup.DOFade(1, moveOverTime); 
        };
    }

    /// <summary>
    /// Same sequence as ShowCoin, with diamond sprites, texts, player diamond count and
    /// chestContent.Diamond.
    /// </summary>
    private void ShowDiamond()
    {
        equipRoot.SetActive(false);
        itemRoot.SetActive(false);
        coinAndDiamondRoot.SetActive(true);
        baseAppearanceRoot.SetActive(false);
        JerseyRoot.SetActive(false);
        costumePartGroup.gameObject.SetActive(false);
        coinIcon.sprite = ResourceManager.Instance.Load<Sprite>("UI/Common/diamond");
        cdIcon.sprite = ResourceManager.Instance.Load<Sprite>("UI/Chest/icon_diamond_big");
        cdIcon.SetNativeSize();
        cdIcon.rectTransform.localScale = Vector3.one;
        cdTitleText.text = Singleton<TextManager>.Instance["TXT_00035"];
        descriptionText.text = Singleton<TextManager>.Instance["TXT_00123"];
        coinCounText.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond.ToString();
        gainedCountText.gameObject.SetActive(true);
        gainedCountText.text = "+" + chestContent.Diamond;
        gainedCountText.color = new Color(gainedCountText.color.r, gainedCountText.color.g, gainedCountText.color.b, 0.1f);
        gainedCountText.DOFade(1, moveOverTime).onComplete=() =>
        {
            SetNextButtonEnable(true);
        };

        resTotalCount--;
        countText.text = resTotalCount.ToString();
        cdTf.transform.position = cardPath[0];
        cdTf.transform.DOPath(cardPath, moveOverTime, PathType.Linear).SetEase(moveEase);
        Effects.Instance.AttachParticle(EffectID.starsTrail, cdTf.transform, false, 2.5f, false, true);
        cdTf.transform.localScale = Vector3.one * 0.4f;
        cdAttrCanvasGroup.alpha = 0;
        cdTf.transform.DOScale(Vector3.one, moveOverTime).onComplete = () =>
        {
            cdAttrCanvasGroup.DOFade(1, moveOverTime);
        };
    }

    private void SetNextButtonEnable(bool interactable)
    {
        nextButton.interactable = interactable;
    }

    /// <summary>
    /// Equipment roll: one pooled view per fragment, with a merge overlay when a new item's
    /// fragments reach the merge cost, and an optional coin conversion once the last fragment
    /// arrives.
    /// </summary>
    private void ShowEquip()
    {
        var frag = resList[currentRoll] as EquipFrag;
        coinAndDiamondRoot.SetActive(false);
        equipRoot.SetActive(true);
        itemRoot.SetActive(false);
        baseAppearanceRoot.SetActive(false);
        JerseyRoot.SetActive(false);
        costumePartGroup.gameObject.SetActive(false);
        var equip = EquipManager.Instance.GetEquipment(frag.EquipId);
        // Shared by all card callbacks of this roll, so it counts arrivals in order.
        int curGainCount = 0;
        isMerged = false;
        equipAttrCanvasGroup.alpha = 0;

        MoveCoroutines.Clear();
        MoveTweeners.Clear();
        SetNextButtonEnable(false);

        // The flags must exist before the coroutines start; card 0 is released immediately.
        ResetMoveState(frag.FragCount);
        MoveState[0] = true;
        ChestEquipShow firstChestEquipShow=null;
        for (int i = 0; i < frag.FragCount; i++)
        {
            ChestEquipShow temp = GetEquip();
            temp.transform.position = cardPath[0];
            temp.transform.SetAsFirstSibling();
            temp.gameObject.SetActive(false);
            temp.CanvasGroup.alpha = 1;
            temp.Show(frag.EquipId);
            // Each callback counts the card, may trigger the merge, pools or keeps the view, then
            // updates the panel or finishes the roll.
            MoveCoroutines.Add(StartCoroutine(MoveAnimation(temp.transform, i, i != frag.FragCount - 1, index =>
            {
                curGainCount++;
                // Example: LastFragCount 8, merge cost 10, FragCount 5. The second arrival makes
                // 2+8 = 10, so all tweens pause for the overlay and resume in its callback; the
                // equality means this fires at most once. isMerged turns true only in that
                // callback, so ShowEquipAttr in the same callback still sees it false.
                if (frag.IsNew && !isMerged && curGainCount + frag.LastFragCount == equip.GetMergeCost())
                {
                    ChangeMoveTweenersState(false);
                    ShowMergeAnim(ContentType.Equipment,equip.id,()=> { isMerged = true;ChangeMoveTweenersState(true); });
                }

                if (index > 0)
                {
                    ReleaseEquip(temp);
                }
                else
                {
                    lastGameObject = temp.gameObject;
                    // Card 0 starts first and every path tween has the same length, so
                    // firstChestEquipShow is set before the last card's callback uses it.
                    firstChestEquipShow = temp;
                    equipAttrCanvasGroup.DOFade(1, 0.6f);
                }

                if (index == frag.FragCount - 1)
                {
                    // Coin conversion runs only for a max-rank item with converted fragments. That
                    // branch skips ShowEquipAttr and leaves the button to the conversion
                    // animation's timer.
                    if (frag.Frag2CoinCount > 0&&equip.IsMaxRank)
                    {
                        ShowEquipToCoinAnimation(firstChestEquipShow, equip, frag);
                    }
                    else
                    {
                        ShowEquipAttr(equip, frag, curGainCount);
                       SetNextButtonEnable(true);
                    }
                }
                else
                    ShowEquipAttr(equip, frag, curGainCount);
            })));
        }
    }

    /// <summary>
    /// Fades the kept card out over 1 s while the counter counts from 0 to TotalCoinCount in 1 s.
    /// Eight coin objects fly from the card to the coin icon, starting at 0.04, 0.16 … 0.88 s and
    /// taking 0.7 s each, so the last lands at 1.58 s.
    /// </summary>
    private void ShowEquipToCoinAnimation(ChestEquipShow chestEquipShow, Equipment equip, EquipFrag frag)
    {
        chestEquipShow.CanvasGroup.DOFade(0, 1);
        DOTween.To(() => 0, SetEquipToCoinCount, frag.TotalCoinCount, 1);
        float i = 0.04f;
        // The next tap is enabled by a fixed 2.46 s timer, not by any coin arriving.
        Timer.Register(2.46f, () => SetNextButtonEnable(true));
        for (int j = 0; j < 8; j++)
        {
            GameObject temp = Instantiate(coinPrefab);
            temp.transform.SetParent(equipToCoinImage.transform, false);
            temp.transform.position = chestEquipShow.transform.position;
            // Each coin object is destroyed when its own move completes.
            Timer.Register(i, () => temp.transform.DOMove(equipToCoinImage.transform.position, 0.7f, false).onComplete = () => Destroy(temp));
            i += 0.12f;
        }
    }

    /// <summary>
    /// Setter for the DOTween.To counter in ShowEquipToCoinAnimation; writes into the slider's
    /// count text.
    /// </summary>
    private void SetEquipToCoinCount(int x)
    {
        curEquipFragCountText.text = (x).ToString();
    }

    /// <summary>
    /// Chooses the slider target and progress: rank 0, or new and not yet merged, counts toward the
    /// merge cost; merged counts only the fragments past the merge cost toward the upgrade cost;
    /// otherwise last plus gained counts toward the upgrade cost. Example after a merge: last 8,
    /// gained 4, merge cost 10 gives 2 of the upgrade cost.
    /// </summary>
    private void ShowEquipAttr(Equipment equip, EquipFrag equipFrag,int gainedFragCount)
    {
        equipAttrPanel.gameObject.SetActive(true);
        equipFragCountText.text = "x" + gainedFragCount;
        var curEquipFragCount = equipFrag.LastFragCount;
        int equipFragSum = 0;
        int curFragCount = 0;

        var ownEquip = equipFrag.Equip;
        if(ownEquip.Rank==0)
        {
            equipFragSum = equip.GetMergeCost();
            curFragCount = curEquipFragCount + gainedFragCount;
            curLvText.text = Singleton<TextManager>.Instance["TXT_00594"];
        } else if (equipFrag.IsNew && !isMerged)
        {
            equipFragSum = equip.GetMergeCost();
            curFragCount = curEquipFragCount + gainedFragCount;
            curLvText.text = Singleton<TextManager>.Instance["TXT_00594"];
        }
        else if (isMerged)
        {
            equipFragSum = equip.GetUpCardCost();
            curFragCount = curEquipFragCount + gainedFragCount - equip.GetMergeCost();
            curLvText.text =  Singleton<TextManager>.Instance["TXT_00115"] + equip.rank;
        }
        else
        {
            equipFragSum = equip.GetUpCardCost();
            curFragCount = curEquipFragCount + gainedFragCount;
            curLvText.text =Singleton<TextManager>.Instance["TXT_00115"] + equip.rank;
        }
        equipRarityText.text = string.Concat(EquipRarityHelper.GetRarityStr(equip.rarity), " ", Singleton<TextManager>.Instance["TXT_00127"]);
        equipRarityImage.sprite = ResourceManager.Instance.Load<Sprite>(GetRaritySpritePath(equip.rarity));

        // Converted fragments replace the slider with the to-coin image and a 0 count, which
        // ShowEquipToCoinAnimation then counts up.
        if (equipFrag.Frag2CoinCount != 0)
        {
            curLvText.text = Singleton<TextManager>.Instance["TXT_00126"];
            equipSliderRT.gameObject.SetActive(false);
            curEquipFragCountText.text = 0.ToString();
            equipToCoinImage.gameObject.SetActive(true);
            canUpgradeText.gameObject.SetActive(false);
            equipCanUpgradeAnimator.gameObject.SetActive(false);
            extraText.gameObject.SetActive(true);
            extraText.color = Color.white;
            extraText.text = toCoinDescStr;
        }
        else
        {
            extraText.gameObject.SetActive(false);
            equipToCoinImage.gameObject.SetActive(false);
            // && binds tighter than ||, so the upgrade hint shows when progress reaches the target
            // and the item is either merged or not new.
            if (curFragCount >= equipFragSum && isMerged || curFragCount >= equipFragSum && !equipFrag.IsNew)
            {
                canUpgradeText.gameObject.SetActive(true);
                equipCanUpgradeAnimator.gameObject.SetActive(true);
                equipCanUpgradeAnimator.Play("play");
                canUpgradeText.text = Singleton<TextManager>.Instance["TXT_00128"];
            }
            else
            {
                canUpgradeText.gameObject.SetActive(false);
                equipCanUpgradeAnimator.gameObject.SetActive(false);
            }

            // On the arrival that exactly completes a new item's merge cost, the slider fills to
            // the merge cost and then restarts at 0 of the upgrade cost with the rank label.
            if (equipFrag.IsNew && (curEquipFragCount + gainedFragCount - equip.GetMergeCost()) == 0)
            {
                SetEquipSlider(curFragCount, equipFragSum, gainedFragCount, () =>
                {
                    curLvText.text = Singleton<TextManager>.Instance["TXT_00115"] + equip.rank;
                    SetEquipSlider(0, equip.GetUpCardCost(), 0);
                });
            }
            else
            {
                SetEquipSlider(curFragCount, equipFragSum, gainedFragCount);
            }
        }
    }


    /// <summary>
    /// Shows curCount/sum, snaps the bar to the width before this gain, then tweens it to the new
    /// width over 1 s. Example: width 300, sum 10, cur 6, gained 2 gives 120 then a tween to 180. A
    /// curCount of 0 or less empties the bar.
    /// </summary>
    private void SetEquipSlider(int curCount,int sum,int gainedCount,Action oncomplete=null)
    {
        equipSliderRT.gameObject.SetActive(true);
        curEquipFragCountText.text = (curCount).ToString() + "/" + sum;
        var bgWidth = equipSliderBgRT.rect.width;
        if(curCount > 0)
        {
            var max1 = bgWidth*Mathf.Clamp01((curCount - gainedCount) * 1f/ sum);
            float max2 = bgWidth * Mathf.Clamp01(curCount * 1f / sum);
            equipSliderRT.sizeDelta = new Vector2(max1, 0);
            // When the width hardly changes, the bar is set directly and oncomplete is never
            // invoked.
            if(Mathf.Abs(max1 - max2) < 0.01f)
            {
                equipSliderRT.sizeDelta = new Vector2(max2, 0);
            }
            else
            {
                // Kill(true) completes the previous tween first, so its pending onComplete still
                // runs before the new tween starts.
                if (numIncreaseTweener != null)
                    numIncreaseTweener.Kill(true);
                numIncreaseTweener = equipSliderRT.DOSizeDelta(new Vector2(max2, 0), 1);
                numIncreaseTweener.onComplete = () =>
                {
                    oncomplete?.Invoke();
                };
            }
        }
        else
        {
            equipSliderRT.sizeDelta = Vector2.zero;
        }
    }

    /// <summary>
    /// Appearance roll, shaped like ShowEquip: it uses CardCost as the merge threshold and switches
    /// the panel to the owned state when the merge overlay finishes.
    /// </summary>
    private void ShowBaseAppearance()
    {
        equipRoot.SetActive(false);
        itemRoot.SetActive(false);
        coinAndDiamondRoot.SetActive(false);
        baseAppearanceRoot.SetActive(true);
        JerseyRoot.SetActive(false);
        costumePartGroup.gameObject.SetActive(false);
        var appearanceFrag = resList[currentRoll] as Pk2Proto.AppearanceFrag;
        var baseAppearance = EquipManager.Instance.GetBaseAppearance(appearanceFrag.AppearanceId);
        appearancePartText.text = BaseAppearancePartHelper.GetPartName(baseAppearance.Part);
        int curGainCount = 0;
        isMerged = false;

        // 已有
        if (appearanceFrag.Appearance.FragCount == -1 && !appearanceFrag.IsNew)
        {
            // The owned state shows the to-coin counter and owned badge from the start and hides
            // the fragment slider, which ShowAppearanceAttr then leaves untouched.
            toCoinCanvasGroup.alpha = 1;
            hadAppCanvasGroup.alpha = 1;
            hadAppearanceText.text = hasAppearanceStr;
            extraText.gameObject.SetActive(true);
            extraText.text = toCoinDescStr;
            extraText.color = Color.white;
            appearanceFragBgImage.gameObject.SetActive(false);
        }
        else
        {
            toCoinCanvasGroup.alpha = 0;
            hadAppCanvasGroup.alpha = 0;
            extraText.gameObject.SetActive(false);
            appearanceFragBgImage.gameObject.SetActive(true);
        }
        appearanceCanvasGroup.alpha = 0;
        appearanceToCoinCountText.text = "0";

        MoveCoroutines.Clear();
        MoveTweeners.Clear();
        SetNextButtonEnable(false);

        ResetMoveState(appearanceFrag.FragCount);
        MoveState[0] = true;
        ChestBaseAppearanceShow firstBaseAppearanceShow = null;
        for (int i = 0; i < appearanceFrag.FragCount; i++)
        {
            ChestBaseAppearanceShow temp = GetBaseAppearance();
            temp.transform.position = cardPath[0];
            temp.transform.SetAsFirstSibling();
            temp.gameObject.SetActive(false);
            temp.CanvasGroup.alpha = 1;
            temp.Show(baseAppearance.AppearanceId);
            MoveCoroutines.Add(StartCoroutine(MoveAnimation(temp.transform, i, i != appearanceFrag.FragCount - 1, index =>
            {
                curGainCount++;
                appearanceFragCountText.text = "x" + curGainCount;

                // Checked before the view is pooled or kept, so the tweens pause on the arrival
                // that reaches CardCost; the callback then switches the panel to the owned state
                // and resumes them.
                if (appearanceFrag.IsNew && !isMerged && curGainCount + appearanceFrag.LastFragCount == baseAppearance.CardCost)
                {
                    ChangeMoveTweenersState(false);
                    ShowMergeAnim(ContentType.BaseAppearance, baseAppearance.BaseAppearanceId, () => {
                        isMerged = true;
                        toCoinCanvasGroup.alpha = 1;
                        hadAppCanvasGroup.alpha = 1;
                        appearanceToCoinCountText.text = "0";
                        extraText.text = toCoinDescStr;
                        extraText.gameObject.SetActive(true);
                        extraText.color = Color.white;
                        hadAppearanceText.text = hasAppearanceStr;
                        appearanceFragBgImage.gameObject.SetActive(false);
                        ChangeMoveTweenersState(true);
                    });
                }

                if (index > 0)
                {
                    ReleaseBaseAppearance(temp);
                }
                else
                {
                    lastGameObject = temp.gameObject;
                    firstBaseAppearanceShow = temp;
                    appearanceCanvasGroup.DOFade(1, moveOverTime);
                }

                if (index == appearanceFrag.FragCount - 1)
                {
                    // With converted fragments, the conversion animation enables the button when
                    // its last coin lands; otherwise the button is enabled right away.
                    if (appearanceFrag.Frag2CoinCount != 0)
                    {
                        ShowAppearanceToCoinAnimation(firstBaseAppearanceShow, baseAppearance, appearanceFrag);
                    }
                    else
                    {
                        ShowAppearanceAttr(baseAppearance, appearanceFrag, curGainCount);
                        SetNextButtonEnable(true);
                    }
                }
                else
                    ShowAppearanceAttr(baseAppearance, appearanceFrag, curGainCount);
            })));
        }
    }

    /// <summary>
    /// Updates the slider only while fragments are tracked (FragCount not -1) or the item is new
    /// and not yet merged. In the owned state it returns without touching the slider.
    /// </summary>
    private void ShowAppearanceAttr(Pk2Proto.BaseAppearance baseAppearance, Pk2Proto.AppearanceFrag appearanceFrag,int gainedFragCount)
    {
        appearanceAttrPanel.gameObject.SetActive(true);
        var curAppearanceFragCount = appearanceFrag.LastFragCount;
        int appearanceFragSum = 0;
        int curFragCount = 0;
        var ownAppearance = appearanceFrag.Appearance;

        if (ownAppearance.FragCount != -1)
        {
            appearanceFragSum = baseAppearance.CardCost;
            curFragCount = curAppearanceFragCount + gainedFragCount;
            SetAppearanceSlider(curFragCount, appearanceFragSum, gainedFragCount);
        }else if (appearanceFrag.IsNew && !isMerged)
        {
            appearanceFragSum = baseAppearance.CardCost;
            curFragCount = curAppearanceFragCount + gainedFragCount;
            SetAppearanceSlider(curFragCount, appearanceFragSum, gainedFragCount);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Same snap-then-tween logic as SetEquipSlider, without tracking the tween or a completion
    /// callback.
    /// </summary>
    private void SetAppearanceSlider(int curCount, int sum, int gainedCount)
    {
        appearanceCurFragCountText.text = (curCount).ToString() + "/" + sum;
        var bgWidth = appearanceFragBgImage.rectTransform.rect.width;
        if (curCount > 0)
        {
            var max1 = bgWidth * Mathf.Clamp01((curCount - gainedCount) * 1f / sum);
            float max2 = bgWidth * Mathf.Clamp01(curCount * 1f / sum);
            appearanceFragImage.rectTransform.sizeDelta = new Vector2(max1, 0);
            if (Mathf.Abs(max1 - max2) < 0.01f)
            {
                appearanceFragImage.rectTransform.sizeDelta = new Vector2(max2, 0);
            }
            else
            {
                appearanceFragImage.rectTransform.DOSizeDelta(new Vector2(max2, 0), 1);
            }
        }
        else
        {
            appearanceFragImage.rectTransform.sizeDelta = Vector2.zero;
        }
    }

    /// <summary>
    /// The counter counts to TotalCoinCount over 1.8 s while the card fades out over 1.2 s. The
    /// eighth coin (j == 7) starts at 0.88 s and re-enables the button on arrival at 1.58 s, before
    /// the counter finishes.
    /// </summary>
    private void ShowAppearanceToCoinAnimation(ChestBaseAppearanceShow chestBaseAppearanceShow, Pk2Proto.BaseAppearance baseAppearance, Pk2Proto.AppearanceFrag appearanceFrag)
    {
        int x = 0;
        DOTween.To(() => x, n =>
        {
            x = n;
            appearanceToCoinCountText.text = (x).ToString();
        }, appearanceFrag.TotalCoinCount, 1.8f);
        chestBaseAppearanceShow.CanvasGroup.DOFade(0, 1.2f);
        float i = 0.04f;
        for (int j = 0; j < 8; j++)
        {
            GameObject temp = Instantiate(coinPrefab);
            temp.transform.SetParent(appearanceCoinImage.transform, false);
            temp.transform.position = chestBaseAppearanceShow.transform.position;
            if (j == 7)
            {
                Timer.Register(i, () =>
                    temp.transform.DOMove(appearanceCoinImage.transform.position, 0.7f, false).onComplete = () =>
                    {
                        SetNextButtonEnable(true);
                        Destroy(temp);
                    });
            }
            else
            {
                Timer.Register(i, () =>
                    temp.transform.DOMove(appearanceCoinImage.transform.position, 0.7f, false).onComplete = () =>
                        Destroy(temp));
            }
            i += 0.12f;
        }
    }

    /// <summary>
    /// Jersey roll; mirrors ShowBaseAppearance, using CardsCost as the merge threshold and the
    /// jersey panel's fields.
    /// </summary>
    private void ShowJersey()
    {
        equipRoot.SetActive(false);
        itemRoot.SetActive(false);
        coinAndDiamondRoot.SetActive(false);
        JerseyRoot.SetActive(true);
        baseAppearanceRoot.SetActive(false);
        costumePartGroup.gameObject.SetActive(false);
        var JerseyFrag = resList[currentRoll] as Pk2Proto.JerseyFrag;
        var baseJersey = EquipManager.Instance.GetJerseyBaseData(JerseyFrag.JerseyId);
        JerseyPartText.text = JerseyPartHelper.GetPartName(baseJersey.Part);
        int curGainCount = 0;
        isMerged = false;

        // 已有
        if (JerseyFrag.Jersey.FragCount == -1 && !JerseyFrag.IsNew)
        {
            // Owned state from the start: to-coin counter and owned badge visible, slider hidden.
            jerseytoCoinCanvasGroup.alpha = 1;
            hadJerseyCanvasGroup.alpha = 1;
            hadJerseyText.text = hasJerseyStr;
            extraText.gameObject.SetActive(true);
            extraText.text = toCoinDescStr;
            extraText.color = Color.white;
            JerseyFragBgImage.gameObject.SetActive(false);
        }
        else
        {
            jerseytoCoinCanvasGroup.alpha = 0;
            hadJerseyCanvasGroup.alpha = 0;
            extraText.gameObject.SetActive(false);
            JerseyFragBgImage.gameObject.SetActive(true);
        }
        JerseyCanvasGroup.alpha = 0;
        JerseyToCoinCountText.text = "0";

        MoveCoroutines.Clear();
        MoveTweeners.Clear();
        SetNextButtonEnable(false);

        ResetMoveState(JerseyFrag.FragCount);
        MoveState[0] = true;
        ChestJerseyShow firstJerseyShow = null;
        for (int i = 0; i < JerseyFrag.FragCount; i++)
        {
            ChestJerseyShow temp = GetJersey();
            temp.transform.position = cardPath[0];
            temp.transform.SetAsFirstSibling();
            temp.gameObject.SetActive(false);
            temp.CanvasGroup.alpha = 1;
            temp.Show(baseJersey.Id);
            MoveCoroutines.Add(StartCoroutine(MoveAnimation(temp.transform, i, i != JerseyFrag.FragCount - 1, index =>
            {
                curGainCount++;
                JerseyFragCountText.text = "x" + curGainCount;
                //三阶段，获得碎片猛一旋转获得新服饰，再获得碎片，所以这判定有点复杂
                if (JerseyFrag.IsNew && !isMerged && curGainCount + JerseyFrag.LastFragCount == baseJersey.CardsCost)
                {
                    // The tweens stay paused until the overlay's callback switches the panel to
                    // the owned state.
                    ChangeMoveTweenersState(false);
                    ShowMergeAnim(ContentType.Jersey, baseJersey.Id, () => {
                        isMerged = true;
                        jerseytoCoinCanvasGroup.alpha = 1;
                        hadJerseyCanvasGroup.alpha = 1;
                        JerseyToCoinCountText.text = "0";
                        extraText.text = toCoinDescStr;
                        extraText.gameObject.SetActive(true);
                        extraText.color = Color.white;
                        hadJerseyText.text = hasJerseyStr;
                        JerseyFragBgImage.gameObject.SetActive(false);
                        ChangeMoveTweenersState(true);
                    });
                }

                if (index > 0)
                {
                    ReleaseJersey(temp);
                }
                else
                {
                    lastGameObject = temp.gameObject;
                    firstJerseyShow = temp;
                    JerseyCanvasGroup.DOFade(1, moveOverTime);
                }

                if (index == JerseyFrag.FragCount - 1)
                {
                    // Same split as the appearance roll: the conversion animation enables the
                    // button, otherwise it is enabled directly.
                    if (JerseyFrag.Frag2CoinCount != 0)
                    {
                        ShowJerseyToCoinAnimation(firstJerseyShow, baseJersey, JerseyFrag);
                    }
                    else
                    {
                        ShowJerseyAttr(baseJersey, JerseyFrag, curGainCount);
                        SetNextButtonEnable(true);
                    }
                }
                else
                    ShowJerseyAttr(baseJersey, JerseyFrag, curGainCount);
            })));
        }
    }

    /// <summary>
    /// Same rule as ShowAppearanceAttr: the slider changes only while fragments are tracked or a
    /// new jersey is not yet merged.
    /// </summary>
    private void ShowJerseyAttr(Pk2Proto.JerseyBaseData Jersey, Pk2Proto.JerseyFrag JerseyFrag, int gainedFragCount)
    {
        JerseyAttrPanel.gameObject.SetActive(true);
        var curJerseyFragCount = JerseyFrag.LastFragCount;
        int JerseyFragSum = 0;
        int curFragCount = 0;
        var ownJersey = JerseyFrag.Jersey;

        if (ownJersey.FragCount != -1)
        {
            JerseyFragSum = Jersey.CardsCost;
            curFragCount = curJerseyFragCount + gainedFragCount;
            SetJerseySlider(curFragCount, JerseyFragSum, gainedFragCount);
        }
        else if (JerseyFrag.IsNew && !isMerged)
        {
            JerseyFragSum = Jersey.CardsCost;
            curFragCount = curJerseyFragCount + gainedFragCount;
            SetJerseySlider(curFragCount, JerseyFragSum, gainedFragCount);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Same snap-then-tween bar update as SetAppearanceSlider, on the jersey slider.
    /// </summary>
    private void SetJerseySlider(int curCount, int sum, int gainedCount)
    {
        JerseyCurFragCountText.text = (curCount).ToString() + "/" + sum;
        var bgWidth = JerseyFragBgImage.rectTransform.rect.width;
        if (curCount > 0)
        {
            var max1 = bgWidth * Mathf.Clamp01((curCount - gainedCount) * 1f / sum);
            float max2 = bgWidth * Mathf.Clamp01(curCount * 1f / sum);
            JerseyFragImage.rectTransform.sizeDelta = new Vector2(max1, 0);
            if (Mathf.Abs(max1 - max2) < 0.01f)
            {
                JerseyFragImage.rectTransform.sizeDelta = new Vector2(max2, 0);
            }
            else
            {
                JerseyFragImage.rectTransform.DOSizeDelta(new Vector2(max2, 0), 1);
            }
        }
        else
        {
            JerseyFragImage.rectTransform.sizeDelta = Vector2.zero;
        }
    }

    /// <summary>
    /// Same timing as ShowAppearanceToCoinAnimation; the eighth coin's arrival enables the button.
    /// </summary>
    private void ShowJerseyToCoinAnimation(ChestJerseyShow chestJerseyShow, Pk2Proto.JerseyBaseData Jersey, Pk2Proto.JerseyFrag JerseyFrag)
    {
        int x = 0;
        DOTween.To(() => x, n =>
        {
            x = n;
            JerseyToCoinCountText.text = (x).ToString();
        }, JerseyFrag.TotalCoinCount, 1.8f);
        chestJerseyShow.CanvasGroup.DOFade(0, 1.2f);
        float i = 0.04f;
        for (int j = 0; j < 8; j++)
        {
            GameObject temp = Instantiate(coinPrefab);
            temp.transform.SetParent(JerseyCoinImage.transform, false);
            temp.transform.position = chestJerseyShow.transform.position;
            if (j == 7)
            {
                Timer.Register(i, () =>
                    temp.transform.DOMove(JerseyCoinImage.transform.position, 0.7f, false).onComplete = () =>
                    {
                        SetNextButtonEnable(true);
                        Destroy(temp);
                    });
            }
            else
            {
                Timer.Register(i, () =>
                    temp.transform.DOMove(JerseyCoinImage.transform.position, 0.7f, false).onComplete = () =>
                        Destroy(temp));
            }
            i += 0.12f;
        }
    }

    /// <summary>
    /// Any rarity other than COMMON, RARE or EPIC falls back to the common board.
    /// </summary>
    private string GetRaritySpritePath(Rarity rarity)
    {
        switch (rarity)
        {
            case Rarity.COMMON:
                return "UI/Chest/board_commoncard";
            case Rarity.RARE:
                return "UI/Chest/board_rarecard";
            case Rarity.EPIC:
                return "UI/Chest/board_epiccard";
            default:
                return "UI/Chest/board_commoncard";
        }
    }

    /// <summary>
    /// The paused move tweens resume only when the overlay calls onComplete, so later cards wait
    /// until then.
    /// </summary>
    private void ShowMergeAnim(ContentType type,uint id,Action onComplete)
    {
        newRes.Show(type, id, onComplete);
    }

    /// <summary>
    /// Costume part roll. Unlike the other card rolls, the slider starts at the stored fragment
    /// count before any card arrives, and each arrival adds one to it.
    /// </summary>
    private void ShowCostumePart()
    {
        equipRoot.gameObject.SetActive(false);
        itemRoot.gameObject.SetActive(false);
        coinAndDiamondRoot.gameObject.SetActive(false);
        baseAppearanceRoot.SetActive(false);
        JerseyRoot.SetActive(false);
        costumePartRoot.gameObject.SetActive(true);
        // The time reward row stays hidden unless the last card finds fragments converted to time.
        costumePartTime.gameObject.SetActive(false);
        var costumePartFrag = resList[currentRoll] as CostumePartFrag;
        var costumePart=EquipManager.Instance.GetCostumePart(costumePartFrag.PartId);
        var costume=EquipManager.Instance.GetCostume(EquipManager.PartToCostumeId(costumePart.PartId));
        costumePartName.text = Singleton<TextManager>.Instance[costume.CostumeName];
        int curGainCount = 0;
        int curFrag = 0;
        isMerged = false;
        costumePartGroup.alpha = 0;

        MoveCoroutines.Clear();
        MoveTweeners.Clear();
        SetNextButtonEnable(false);

        ResetMoveState(costumePartFrag.FragCount);
        MoveState[0] = true;
        // Initial bar: LastFragCount of CardsCost, set directly without a tween.
        curFrag = costumePartFrag.LastFragCount;
        costumePartCurFragText.text = (curFrag).ToString() + "/" + costumePart.CardsCost;
        var bgWidth = costumePartFragBgRectTf.rect.width;
        var max2 = bgWidth * Mathf.Clamp01(curFrag * 1f / costumePart.CardsCost);
        costumePartFragImage.sizeDelta = new Vector2(max2, 0);
        ChestCostumePartShow firstCostumePartShow = null;
        for (int i = 0; i < costumePartFrag.FragCount; i++)
        {
            ChestCostumePartShow temp = GetCostumePart();
            temp.transform.position = cardPath[0];
            temp.transform.SetAsFirstSibling();
            temp.gameObject.SetActive(false);
            temp.Show(costumePart.PartId);
            MoveCoroutines.Add(StartCoroutine(MoveAnimation(temp.transform, i, i != costumePartFrag.FragCount - 1, index =>
            {
                curGainCount++;
                curFrag++;
                // The count text shows the total, stored plus gained, rather than only this roll's
                // gain.
                costumePartFragText.text = "x" + (curGainCount + costumePartFrag.LastFragCount);

                if (index > 0)
                {
                    ReleaseCostumePart(temp);
                }
                else
                {
                    lastGameObject = temp.gameObject;
                    firstCostumePartShow = temp;
                    costumePartGroup.DOFade(1, moveOverTime);
                }

                if (index == costumePartFrag.FragCount - 1)
                {
                    // Converted fragments replace the running count with the stored count from
                    // CostumeData before the slider update. The time animation then enables the
                    // button.
                    if (costumePartFrag.Frag2Time != 0)
                    {
                        curFrag = costumePartFrag.CostumeData.FragCount;
                        ShowCostumePartToTimeAnimation(firstCostumePartShow, costumePart, costumePartFrag);
                        ShowCostumeAttr(curFrag,costumePart);
                    }
                    else
                    {
                        ShowCostumeAttr(curFrag, costumePart);
                        SetNextButtonEnable(true);
                    }
                }
                else
                    ShowCostumeAttr(curFrag, costumePart);
                // Runs after the slider update, so the bar first shows full. Subtracting CardsCost
                // makes later cards count past the merge. Example: last 3, cost 5, four cards
                // gives 4/5, 5/5 (merge, becomes 0), 1/5, 2/5.
                if (costumePartFrag.IsNew&&!isMerged && curGainCount + costumePartFrag.LastFragCount == costumePart.CardsCost)
                {
                    curFrag = curFrag-costumePart.CardsCost;
                    ChangeMoveTweenersState(false);
                    ShowMergeAnim(ContentType.CostumePart, costumePart.PartId, () => { isMerged = true;
                        ChangeMoveTweenersState(true);
                    });
                }
            })));
        }
    }

    /// <summary>
    /// Counts the time text from 0 to Frag2Time over 1.8 s through TimeHelper while the card fades.
    /// Eight clock objects fly to the time row, and the eighth one's arrival enables the button.
    /// </summary>
    private void ShowCostumePartToTimeAnimation(ChestCostumePartShow chestCostumePartShow, CostumePart costumePart, CostumePartFrag costumePartFrag)
    {
        costumePartTime.gameObject.SetActive(true);
        int x = 0;
        DOTween.To(() => x, n =>
        {
            x = n;
            costumePartTimeText.text = TimeHelper.getDayAndHourStr(x);
        }, costumePartFrag.Frag2Time, 1.8f);
        chestCostumePartShow.CanvasGroup.DOFade(0, 1.2f);
        float i = 0.04f;
        for (int j = 0; j < 8; j++)
        {
            GameObject temp = Instantiate(timePrefab);
            temp.transform.SetParent(costumePartTime, false);
            temp.transform.position = chestCostumePartShow.transform.position;
            if (j == 7)
            {
                Timer.Register(i, () =>
                    temp.transform.DOMove(costumePartTime.position, 0.7f, false).onComplete = () =>
                    {
                        SetNextButtonEnable(true);
                        Destroy(temp);
                    });
            }
            else
            {
                Timer.Register(i, () =>
                    temp.transform.DOMove(costumePartTime.position, 0.7f, false).onComplete = () =>
                        Destroy(temp));
            }
            i += 0.12f;
        }
    }

    /// <summary>
    /// Thin wrapper so every costume update goes through SetCPSlider with the part's CardsCost.
    /// </summary>
    private void ShowCostumeAttr(int curCount, CostumePart costumePart)
    {
        SetCPSlider(curCount, costumePart.CardsCost);
    }

    /// <summary>
    /// Always tweens from the bar's current width over 1 s, with no snap and no completion
    /// callback. A new call does not kill a tween still running from the previous call.
    /// </summary>
    private void SetCPSlider(int curCount, int sum)
    {
        costumePartCurFragText.text = (curCount).ToString() + "/" + sum;
        var bgWidth = costumePartFragBgRectTf.rect.width;
        var max = bgWidth * Mathf.Clamp01(curCount * 1f / sum);
        costumePartFragImage.DOSizeDelta(new Vector2(max, 0), 1);
    }
}
