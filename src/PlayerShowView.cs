/*
 * Drives a player customization screen with five tabs: equipment, costumes, base appearance,
 * jerseys and jersey numbers. Init wires up the scene controls once, and the per-tab Init methods
 * lazily instantiate part buttons from prefabs the first time their tab opens. SwitchShow is the
 * single place that toggles which sub-views, part buttons and tab highlights are visible; it
 * records the current tab in showPanelId, which scroll handling and red-tip refresh then read.
 * Intial runs on each entry into the view, and OnLeave rebuilds the player model and detaches the
 * ball. Incoming messages are forwarded to the child views and then trigger attribute-panel
 * refreshes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Pk2Proto;
using Helper;
using DG.Tweening;

/// <summary>
/// Screen controller; the static Instance points at the most recently awakened copy, and
/// ReplaceBaseAppearance and SwitchShow are public so other code can drive it through that
/// reference.
/// </summary>
public class PlayerShowView : ViewComponetBase
{
    public const string EQUIP_PART_BUTTON = "UIPrefab/ViewComponet/Equipment/VC_EquipPartButton";
    public const string SAME_PART_EQUIP = "UIPrefab/ViewComponet/Equipment/VC_SamePartEquip";
    public const string FACADE_PART_BUTTON = "UIPrefab/ViewComponet/Equipment/VC_AppearancePartButton";
    public const string SAME_PART_FACADE = "UIPrefab/ViewComponet/Equipment/VC_SamePartAppearance";
    public const string JERSEY_PART_BUTTON = "UIPrefab/ViewComponet/Equipment/VC_JerseyPartButton";
    public const string SAME_PART_JERSEY = "UIPrefab/ViewComponet/Equipment/VC_SamePartJersey";

    /// <summary>
    /// Keyed by part so each equipment button appears at most once; filled by InitEquip with Ball,
    /// Gloves and Boots.
    /// </summary>
    Dictionary<Part, EquipPartButton> equipPartButtons = new Dictionary<Part, EquipPartButton>();
    /// <summary>
    /// Index i of this list pairs with index i of sameTypeAppearances and with Part.SkinColor + i,
    /// so the two lists must be filled in step.
    /// </summary>
    List<AppearancePartButton> baseAppearancePartButtons = new List<AppearancePartButton>();
    /// <summary>
    /// One scrollable section per base-appearance part, placed under NumberOrCostumeContent in the
    /// same order as the part buttons.
    /// </summary>
    List<VC_SamePartAppearanceShow> sameTypeAppearances = new List<VC_SamePartAppearanceShow>();
    List<JerseyPartButton> jerseyPartButtons = new List<JerseyPartButton>();
    /// <summary>
    /// Highlight colours for the tab labels: white for the active tab and, for the rest, RGB of
    /// about 0.071, 0.349, 0.616 (18, 89, 157 out of 255).
    /// </summary>
    Color selectedColor = new Color(1, 1, 1, 1);
    Color unSelectedColor = new Color(18f / 255, 89f / 255, 157f / 255, 1);
    EquipAttrPanel equipAttrPanel;
    /// <summary>
    /// One scroll view shared by the costume, base-appearance and number tabs; its content also
    /// carries the costume and number components.
    /// </summary>
    ScrollRect NumberOrCostumeScrollRect;
    Transform NumberOrCostumeContent;

    VC_Equips vc_equips;
    VC_Jerseys vc_jerseys;
    GridLayoutGroup gridLayoutGroup;
    ContentSizeFitter fitter;
    Transform titleTransform;
    Transform equipShow;
    RectTransform lineImageTF;
    Button homeButton;
    Button baseAppearanceButton;
    Text equipButtonText;
    Text baseAppearanceText;
    Image equipBg;
    Button costumeButton;
    Text costumeText;
    Image costumeBg;
    Button JerseyButton;
    Text JerseyText;
    Image JerseyBg;
    Button numberButton;
    Text numberText;
    Image numberBg;
    Image baseAppearancebg; Button closeButton;
    
    public int currentPart;
    public static PlayerShowView Instance { get; private set; }
    CoinAndDiamondPanel coinAndDiamondPanel;
    Image homeRedTipImage;
    Image costumeRedTip;
    Image facadeRedTipImage;
    Image JerseyRedTipImage;
    Image numberRedTipImage;
    /// <summary>
    /// Guards that make Init, InitAppearance, InitEquip and InitJersey run at most once per
    /// instance, so repeated entries do not duplicate listeners or buttons.
    /// </summary>
    bool inited = false;
    bool initedAppearance = false;
    bool initedEquip = false;
    bool initedJersey = false;

    /// <summary>
    /// Id of the tab currently shown; -1 means none yet, which makes the next SwitchShow call
    /// always take effect.
    /// </summary>
    int showPanelId = -1;
    /// <summary>
    /// Reused buffer for OnScrollChanged so each scroll event does not allocate a fresh list.
    /// </summary>
    List<GameObject> contentActiveGameObjects = new List<GameObject>(12);
    VC_CostumesShow vcCostumesShow;
    VC_NumberRarityPanel vcNumbersShow;
    /// <summary>
    /// Tab ids passed to SwitchShow and, for BaseAppearancePanelID, accepted as the first Intial
    /// parameter.
    /// </summary>
    public const int EquipPanelID = 0;
    public const int CostumePanelID = 1;
    public const int BaseAppearancePanelID = 2;
    public const int JerseyPanelID = 3;
    public const int NumberPanelID = 4;

    /// <summary>
    /// Finds every child control by name under this transform and hooks the tab buttons to
    /// SwitchShow; later methods assume these fields are set, so Intial calls this first.
    /// </summary>
    void Init()
    {

        if (inited)
        {
            return;
        }
        inited = true;
        coinAndDiamondPanel = CoordinateSysExt.FindChildRecursive(transform, "CoinAndDiamondPanel").GetComponent<CoinAndDiamondPanel>();
        closeButton = CoordinateSysExt.FindChildRecursive(transform, "CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(delegate () { ViewManager.Instance.SwitchView("Main/MainView"); });

        equipShow = CoordinateSysExt.FindChildRecursive(transform, "EquipsShow");

        titleTransform = CoordinateSysExt.FindChildRecursive(equipShow, "Title");
        NumberOrCostumeScrollRect = CoordinateSysExt.FindChildRecursive(transform, "VC_NumberOrCostume").GetComponentInChildren<ScrollRect>();
        NumberOrCostumeScrollRect.onValueChanged.AddListener(OnScrollChanged);
        NumberOrCostumeContent = NumberOrCostumeScrollRect.content;
        gridLayoutGroup = NumberOrCostumeContent.GetComponent<GridLayoutGroup>();
        fitter = NumberOrCostumeContent.GetComponent<ContentSizeFitter>();
        vc_jerseys = CoordinateSysExt.FindChildRecursive(transform, "VC_Jerseys").GetComponentInChildren<VC_Jerseys>();
        // When the jersey view reports a part, only the first jersey button with that part redraws
        // its line.
        vc_jerseys.SetUpdateLineAction((Part part) =>
        {
            for (int i = 0; i < jerseyPartButtons.Count; i++)
            {
                if (jerseyPartButtons[i].part == part)
                {
                    jerseyPartButtons[i].UpdateLine();
                    break;
                }
            }
        });
        vc_equips = CoordinateSysExt.FindChildRecursive(transform, "VC_Equips").GetComponentInChildren<VC_Equips>();
        // Same lookup for equipment; the dictionary holds at most one button per part, so the loop
        // stops at the match.
        vc_equips.SetUpdateLineAction((Part part) =>
        {
            foreach (var kvp in equipPartButtons)
            {
                if (kvp.Key == part)
                {
                    kvp.Value.UpdateLine();
                    break;
                }
            }
        });

        // Both components live on the scroll content itself, so the costume and number tabs share
        // one content object and each must be disabled while the other tab is shown.
        vcCostumesShow = NumberOrCostumeContent.GetComponent<VC_CostumesShow>();
        vcNumbersShow = NumberOrCostumeContent.GetComponent<VC_NumberRarityPanel>();
        

        equipAttrPanel = CoordinateSysExt.FindChildRecursive(transform, "PlayerAttrPanel").GetComponent<EquipAttrPanel>();

        Transform switchButtons = CoordinateSysExt.FindChildRecursive(transform, "SwitchButtons");

        homeButton = CoordinateSysExt.FindChildRecursive(switchButtons, "HomeButton").GetComponent<Button>();
        homeRedTipImage = CoordinateSysExt.FindChildRecursive(homeButton.transform, "RedTip").GetComponent<Image>();
        equipButtonText = CoordinateSysExt.FindChildRecursive(switchButtons, "HomeText").GetComponent<Text>();
        homeButton.onClick.AddListener(delegate ()
        {
            SwitchShow(EquipPanelID);
        });

        equipBg = CoordinateSysExt.FindChildRecursive(homeButton.transform, "bg").GetComponent<Image>();

        baseAppearanceButton = CoordinateSysExt.FindChildRecursive(switchButtons, "BaseAppearanceButton").GetComponent<Button>();
        facadeRedTipImage = CoordinateSysExt.FindChildRecursive(baseAppearanceButton.transform, "RedTip").GetComponent<Image>();
        baseAppearanceText = CoordinateSysExt.FindChildRecursive(switchButtons, "BaseAppearanceText").GetComponent<Text>();
        baseAppearanceButton.onClick.AddListener(delegate ()
        {
            SwitchShow(BaseAppearancePanelID);
        });

        baseAppearancebg = CoordinateSysExt.FindChildRecursive(baseAppearanceButton.transform, "bg").GetComponent<Image>();

        costumeButton = CoordinateSysExt.FindChildRecursive(switchButtons, "CostumeButton").GetComponent<Button>();
        costumeText = CoordinateSysExt.FindChildRecursive(switchButtons, "CostumeText").GetComponent<Text>();
        costumeBg = CoordinateSysExt.FindChildRecursive(costumeButton.transform, "bg").GetComponent<Image>();
        costumeRedTip = CoordinateSysExt.FindChildRecursive(costumeButton.transform, "RedTip").GetComponent<Image>();
        costumeButton.onClick.AddListener(delegate ()
        {
            SwitchShow(CostumePanelID);
        });

        JerseyButton = CoordinateSysExt.FindChildRecursive(switchButtons, "JerseyButton").GetComponent<Button>();
        JerseyText = CoordinateSysExt.FindChildRecursive(switchButtons, "JerseyText").GetComponent<Text>();
        JerseyBg = CoordinateSysExt.FindChildRecursive(JerseyButton.transform, "bg").GetComponent<Image>();
        JerseyRedTipImage = CoordinateSysExt.FindChildRecursive(JerseyButton.transform, "RedTip").GetComponent<Image>();

        JerseyButton.onClick.AddListener(delegate ()
        {
            SwitchShow(JerseyPanelID);
        });

        numberButton = CoordinateSysExt.FindChildRecursive(switchButtons, "NumberButton").GetComponent<Button>();
        numberText = CoordinateSysExt.FindChildRecursive(switchButtons, "NumberText").GetComponent<Text>();
        numberBg = CoordinateSysExt.FindChildRecursive(numberButton.transform, "bg").GetComponent<Image>();

        numberRedTipImage = CoordinateSysExt.FindChildRecursive(numberButton.transform, "RedTip").GetComponent<Image>();

        numberButton.onClick.AddListener(delegate ()
        {
            SwitchShow(NumberPanelID);
        });

        lineImageTF = CoordinateSysExt.FindChildRecursive(transform, "LineImage") as RectTransform;

    }

    /// <summary>
    /// Builds one part button and one matching same-part section for each of
    /// BaseAppearancePartHelper.COUNT parts, starting at Part.SkinColor; both are created inactive
    /// and SwitchShow makes them visible.
    /// </summary>
    void InitAppearance()
    {
        if (initedAppearance)
        {
            return;
        }
        initedAppearance = true;
        RectTransform partButtons = CoordinateSysExt.FindChildRecursive(transform, "PartButtons") as RectTransform;
        GameObject appearancePartButton = ResourceManager.Instance.Load<GameObject>(FACADE_PART_BUTTON);
        for (int i = 0; i != (int)BaseAppearancePartHelper.COUNT; ++i)
        {
            GameObject go = Object.Instantiate(appearancePartButton, partButtons, false) as GameObject;
            // The AppearancePartButton sits on a child named AppearancePartIcon, so SwitchShow
            // toggles that child's parent rather than the button object.
            Transform t = CoordinateSysExt.FindChildRecursive(go.transform, "AppearancePartIcon");
            AppearancePartButton button = t.GetComponent<AppearancePartButton>();
            baseAppearancePartButtons.Add(button);
            go.SetActive(false);
            // Parts are taken as consecutive enum values, e.g. i = 2 gives SkinColor + 2; this
            // mapping is also used by GetHeight, SwitchShow and OnScrollChanged.
            Part part = (Part)((int)Part.SkinColor + i);
            button.SetParams(baseAppearancePartButtons, part, ShowAppearance);

            GameObject outFitPartPf = ResourceManager.Instance.Load<GameObject>(SAME_PART_FACADE);
            VC_SamePartAppearanceShow facadePart = Object.Instantiate(outFitPartPf).GetComponent<VC_SamePartAppearanceShow>();
            facadePart.transform.SetParent(NumberOrCostumeContent, false);
            sameTypeAppearances.Add(facadePart);
            facadePart.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Creates the three equipment part buttons under PartButtons, in the order Ball, Gloves,
    /// Boots; each receives the shared dictionary and ShowEquip as its selection callback.
    /// </summary>
    void InitEquip()
    {
        if (initedEquip)
        {
            return;
        }
        initedEquip = true;
        RectTransform partButtons = CoordinateSysExt.FindChildRecursive(transform, "PartButtons") as RectTransform;
        GameObject equipPartButton = ResourceManager.Instance.Load<GameObject>(EQUIP_PART_BUTTON);

        Part ball = Part.Ball;
        GameObject ballPart = Object.Instantiate(equipPartButton, partButtons, false) as GameObject;
        EquipPartButton ballButton = ballPart.GetComponent<EquipPartButton>();
        equipPartButtons.Add(ball, ballButton);
        ballButton.SetParams(equipPartButtons, ball, ShowEquip);

        Part gloves = Part.Gloves;
        GameObject glovePart = Object.Instantiate(equipPartButton, partButtons, false) as GameObject;
        EquipPartButton gloveButton = glovePart.GetComponent<EquipPartButton>();
        equipPartButtons.Add(gloves, gloveButton);
        gloveButton.SetParams(equipPartButtons, gloves, ShowEquip);

        Part boots = Part.Boots;
        GameObject bootPart = Object.Instantiate(equipPartButton, partButtons, false) as GameObject;
        EquipPartButton bootButton = bootPart.GetComponent<EquipPartButton>();
        equipPartButtons.Add(boots, bootButton);
        bootButton.SetParams(equipPartButtons, boots, ShowEquip);

    }

    /// <summary>
    /// Creates the Jersey and Shorts part buttons, initially hidden, each given the shared list and
    /// ShowJersey as its callback; list order is Jersey then Shorts, which OnScrollChanged relies
    /// on when it picks a button by index.
    /// </summary>
    void InitJersey()
    {
        if (initedJersey)
        {
            return;
        }
        initedJersey = true;
        RectTransform partButtons = CoordinateSysExt.FindChildRecursive(transform, "PartButtons") as RectTransform;
        GameObject jerseyPartButtonGo = ResourceManager.Instance.Load<GameObject>(JERSEY_PART_BUTTON);

        GameObject jerseyPart = Object.Instantiate(jerseyPartButtonGo, partButtons, false) as GameObject;
        JerseyPartButton jerseyButton = jerseyPart.GetComponent<JerseyPartButton>();
        jerseyPartButtons.Add(jerseyButton);
        jerseyPart.SetActive(false);
        Part jerseyType = Part.Jersey;
        jerseyButton.SetParams(jerseyPartButtons, jerseyType, ShowJersey);


        GameObject shortsPart = Object.Instantiate(jerseyPartButtonGo, partButtons, false) as GameObject;
        JerseyPartButton shortsButton = shortsPart.GetComponent<JerseyPartButton>();
        jerseyPartButtons.Add(shortsButton);
        shortsPart.SetActive(false);
        Part shortsType = Part.Shorts;
        shortsButton.SetParams(jerseyPartButtons, shortsType, ShowJersey);

    }

    /// <summary>
    /// Sets the static reference as soon as the object is loaded, before Intial runs.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Entry point each time the view opens: after Init it resets showPanelId to -1 so the
    /// SwitchShow call below is never skipped as a repeat, then chooses the starting tab from
    /// paras.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial();
        Init();
        showPanelId = -1;

		equipButtonText.text = TextManager.Instance["TXT_00125"];
		baseAppearanceText.text = TextManager.Instance["TXT_00131"];
		costumeText.text = TextManager.Instance["TXT_00078"];
		JerseyText.text = TextManager.Instance["TXT_00072"];
		numberText.text = TextManager.Instance["TXT_00909"];

        // Positions the shared scroll view without animation; normalized position 1 is the top, so
        // subtracting height over scrollable distance moves down to the section (see
        // ShowAppearance for numbers).
        float viewportH = NumberOrCostumeScrollRect.viewport.rect.height;
        float maxDis = (NumberOrCostumeContent as RectTransform).rect.height - viewportH;
        NumberOrCostumeScrollRect.normalizedPosition = new Vector2(0, 1 - GetHeight(Part.Jersey) / maxDis);


        // Accepted parameters: an int equal to BaseAppearancePanelID, or the string CostumePassDue
        // followed by a CostumeState and a uint costume id; any other first value leaves the tab
        // unchanged, and with no parameters the equipment tab is requested.
        if (paras != null && paras.Length > 0)
        {
            if (paras[0] is int && (int)paras[0] == BaseAppearancePanelID)
            {
                equipAttrPanel.SetFinalAttr();
                SwitchShow(BaseAppearancePanelID);
            }
            else if (paras[0] is string && (string)paras[0] == "CostumePassDue")
            {
                EquipManager.CostumeState nextway = (EquipManager.CostumeState)paras[1];
                uint id = (uint)paras[2];
                // With several expired costumes only the costume tab opens; with a single one its
                // detail window is also opened for that id.
                if (nextway == EquipManager.CostumeState.MultiPassDue)
                {
                    SwitchShow(CostumePanelID);
                }
                else
                {
                    SwitchShow(CostumePanelID);
                    ViewManager.Instance.OpenWindow("Equipment/CostumeShowWindow", false, id);
                }
            }
        }
        else
        {
            SwitchShow(EquipPanelID);
        }
        SetRedTip();
        EntityGenerator.Instance.EquipGloves();
        // Refreshes each equipment button's ad state on every entry, matching what the OpAdsReward
        // message does.
        foreach (var kvp in equipPartButtons)
        {
            kvp.Value.SetAds();
        }


        ShowBall();
        // While the guide is at the wear-equipment step, the step is skipped if the configured
        // equipment cannot be found, is already worn or has rank 0.
        if (Archive.GetGuidLevel() == GuidLevel.WearEquipment)
        {
            uint uniqueId = GameConfigurations.Instance.GetMyConfig<uint>("WearEquipmentGuidId");
            Equipment equip = EquipManager.Instance.GetEquipment(uniqueId);
            if (equip == null || equip.isEquiping || equip.rank == 0)
            {
                Archive.SetNextGuidLevel();
            }
        }
    }

    /// <summary>
    /// Returning from a child window re-applies the current tab with force set, so its contents
    /// refresh even though the tab id is unchanged.
    /// </summary>
    public override void OnBack(params object[] paras)
    {
        base.OnBack(paras);
        SwitchShow(showPanelId, true);
    }

    /// <summary>
    /// Animates the shared scroll view over 0.3 seconds to a part's section; e.g. content height
    /// 1000 and viewport 400 give a scrollable distance of 600, and a section 150 units down gives
    /// 1 - 150 / 600 = 0.75.
    /// </summary>
    void ShowAppearance(Part part)
    {
        float viewportH = NumberOrCostumeScrollRect.viewport.rect.height;
        float maxDis = (NumberOrCostumeContent as RectTransform).rect.height - viewportH;
        NumberOrCostumeScrollRect.DOVerticalNormalizedPos(1 - GetHeight(part) / maxDis, 0.3f);
    }

    void ShowJersey(Part part)
    {
        vc_jerseys.MoveToPart(part);
    }

    /// <summary>
    /// Returns how far below the top of the scroll content a base-appearance part's section starts,
    /// by summing the laid-out heights of all sections before it. Equipment parts, default(Part),
    /// Shorts, Costume and Count yield 0. Example: SkinColor + 2 gives index 2, so the heights of
    /// sections 0 and 1 are added. Needs sameTypeAppearances filled by InitAppearance for any part
    /// with a nonzero index.
    /// </summary>
    float GetHeight(Part part)
    {
        float height = 0;
        int index = 0;
        if (part == Part.Ball || part == Part.Gloves || part == Part.Boots)
        {
        }
        else if (part != default(Part) && part != Part.Shorts && part != Part.Costume && part != Part.Count)
        {
            index = (int)part - (int)Part.SkinColor;
            for (int i = 0; i < index; ++i)
            {
                height += Helper.EasyLayoutHelper.GetHeightWithChildHaveGrid(sameTypeAppearances[i].transform as RectTransform);
            }
        }
        return height;
    }

    void ShowEquip(Part part)
    {
        vc_equips.MoveToPart(part);
    }

    /// <summary>
    /// Shows one tab and hides everything belonging to the others. A repeat request for the current
    /// tab is ignored unless force is set. Button state, highlight colours and sub-view visibility
    /// are all set explicitly in each branch, so adding a tab means updating every branch.
    /// </summary>
    public void SwitchShow(int show, bool force = false)
    {
        if (showPanelId == show && !force)
        {
            return;
        }
        // With MaxStaNum below 2 the equipment tab is refused with a tip window, and showPanelId
        // stays at its previous value.
        if (DataCenter.Instance.MaxStaNum < 2 && show == EquipPanelID)
        {
            ViewManager.Instance.OpenWindow("Main/Win_TipBox", true, "2");
            return;
        }
        // Checked before showPanelId is overwritten, so this fires when leaving the
        // base-appearance tab and rebuilds the player model.
        if (showPanelId == BaseAppearancePanelID)
        {
            EntityGenerator.Instance.MyPlayerRebuild(true);
        }
        showPanelId = show;

        // Equipment tab: shows the equipment view and its three part buttons, creating them on
        // first use, and hides appearance sections and jersey buttons.
        if (show == EquipPanelID)
        {
            NumberOrCostumeScrollRect.gameObject.SetActive(false);
            titleTransform.gameObject.SetActive(true);
            vc_jerseys.gameObject.SetActive(false);
            vc_equips.gameObject.SetActive(true);
            NumberOrCostumeScrollRect.gameObject.SetActive(false);
            InitEquip();
            equipButtonText.color = selectedColor;
            equipBg.enabled = false;
            costumeText.color = unSelectedColor;
            costumeBg.enabled = true;
            baseAppearanceText.color = unSelectedColor;
            baseAppearancebg.enabled = true;
            JerseyText.color = unSelectedColor;
            JerseyBg.enabled = true;
            numberText.color = unSelectedColor;
            numberBg.enabled = true;
            foreach (var kvp in equipPartButtons)
            {
                kvp.Value.gameObject.SetActive(true);
                kvp.Value.SetType();
            }
            for (int i = 0; i != baseAppearancePartButtons.Count; ++i)
            {
                baseAppearancePartButtons[i].transform.parent.gameObject.SetActive(false);
                sameTypeAppearances[i].gameObject.SetActive(false);
            }
            for (int i = 0; i != jerseyPartButtons.Count; ++i)
            {
                jerseyPartButtons[i].gameObject.SetActive(false);
            }
            equipAttrPanel.SetFinalAttr();
        }
        else if (show == BaseAppearancePanelID)
        {
            NumberOrCostumeScrollRect.gameObject.SetActive(true);
            titleTransform.gameObject.SetActive(true);
            vc_jerseys.gameObject.SetActive(false);
            vc_equips.gameObject.SetActive(false);
            vcCostumesShow.Disable();
            vcNumbersShow.Disable();
            // Top edge offset 0 here versus 45 in the costume and number tabs, where the title is
            // hidden.
            var offsetMax = NumberOrCostumeScrollRect.transform.GetComponent<RectTransform>().offsetMax;
            offsetMax.y = 0;
            NumberOrCostumeScrollRect.transform.GetComponent<RectTransform>().offsetMax = offsetMax;
            InitAppearance();
            equipButtonText.color = unSelectedColor;
            equipBg.enabled = true;
            baseAppearanceText.color = selectedColor;
            baseAppearancebg.enabled = false;
            costumeText.color = unSelectedColor;
            costumeBg.enabled = true;
            JerseyText.color = unSelectedColor;
            JerseyBg.enabled = true;
            numberText.color = unSelectedColor;
            numberBg.enabled = true;
            foreach (var kvp in equipPartButtons)
            {
                kvp.Value.gameObject.SetActive(false);
            }
            for (int i = 0; i != baseAppearancePartButtons.Count; ++i)
            {
                baseAppearancePartButtons[i].transform.parent.gameObject.SetActive(true);
                sameTypeAppearances[i].gameObject.SetActive(true);
            }
            for (int i = 0; i != jerseyPartButtons.Count; ++i)
            {
                jerseyPartButtons[i].gameObject.SetActive(false);
            }

            Dictionary<Part, List<BaseAppearance>> ownAppearances = EquipManager.Instance.GetOwnedBaseAppearances();
            for (int i = 0; i != (int)BaseAppearancePartHelper.COUNT; ++i)
            {
                Part part = (Part)((int)Part.SkinColor + i);
                // Indexes the dictionary directly, so GetOwnedBaseAppearances must return an entry
                // for every part from SkinColor up to COUNT.
                List<BaseAppearance> ownappearances = ownAppearances[part];
                sameTypeAppearances[i].SetParams(part, ownappearances);
            }
            // Layout is rebuilt after SetParams so section heights are current for GetHeight and
            // OnScrollChanged.
            EasyLayoutHelper.EasyLayout(NumberOrCostumeContent);

        }
        else if (show == CostumePanelID)
        {
            NumberOrCostumeScrollRect.gameObject.SetActive(true);
            titleTransform.gameObject.SetActive(false);
            vc_equips.gameObject.SetActive(false);
            vc_jerseys.gameObject.SetActive(false);
            vcNumbersShow.Disable();
            var offsetMax = NumberOrCostumeScrollRect.transform.GetComponent<RectTransform>().offsetMax;
            offsetMax.y = 45;
            NumberOrCostumeScrollRect.transform.GetComponent<RectTransform>().offsetMax = offsetMax;
            equipButtonText.color = unSelectedColor;
            equipBg.enabled = true;
            baseAppearanceText.color = unSelectedColor;
            baseAppearancebg.enabled = true;
            costumeText.color = selectedColor;
            costumeBg.enabled = false;
            JerseyText.color = unSelectedColor;
            JerseyBg.enabled = true;
            numberText.color = unSelectedColor;
            numberBg.enabled = true;
            foreach (var kvp in equipPartButtons)
            {
                kvp.Value.gameObject.SetActive(false);
            }
            for (int i = 0; i != baseAppearancePartButtons.Count; ++i)
            {
                baseAppearancePartButtons[i].transform.parent.gameObject.SetActive(false);
                sameTypeAppearances[i].gameObject.SetActive(false);
            }
            for (int i = 0; i != jerseyPartButtons.Count; ++i)
            {
                jerseyPartButtons[i].gameObject.SetActive(false);
            }

            List<uint> costumeids = new List<uint>();
            EquipManager.Instance.GetCostumeIds(costumeids);
            vcCostumesShow.SetParams(costumeids);

            equipAttrPanel.SetFinalAttr();

            // Grid and fitter are turned on for one frame so the costume items get laid out once;
            // CloseLayout turns them off on the next frame.
            gridLayoutGroup.enabled = true;
            fitter.enabled = true;
            StartCoroutine(CloseLayout());
        }
        else if (show == JerseyPanelID)
        {
            titleTransform.gameObject.SetActive(true);
            vc_jerseys.gameObject.SetActive(true);
            NumberOrCostumeScrollRect.gameObject.SetActive(false);
            vc_equips.gameObject.SetActive(false);
            InitJersey();
            equipButtonText.color = unSelectedColor;
            equipBg.enabled = true;
            baseAppearanceText.color = unSelectedColor;
            baseAppearancebg.enabled = true;
            costumeText.color = unSelectedColor;
            costumeBg.enabled = true;
            JerseyText.color = selectedColor;
            JerseyBg.enabled = false;
            numberText.color = unSelectedColor;
            numberBg.enabled = true;
            foreach (var kvp in equipPartButtons)
            {
                kvp.Value.gameObject.SetActive(false);
            }
            for (int i = 0; i != baseAppearancePartButtons.Count; ++i)
            {
                baseAppearancePartButtons[i].transform.parent.gameObject.SetActive(false);
                sameTypeAppearances[i].gameObject.SetActive(false);
            }
            for (int i = 0; i != jerseyPartButtons.Count; ++i)
            {
                jerseyPartButtons[i].gameObject.SetActive(true);
            }
        }
        else if (show == NumberPanelID)
        {
            titleTransform.gameObject.SetActive(false);
            vc_equips.gameObject.SetActive(false);
            NumberOrCostumeScrollRect.gameObject.SetActive(true);
            vc_jerseys.gameObject.SetActive(false);
			vcCostumesShow.Disable();
            var offsetMax = NumberOrCostumeScrollRect.transform.GetComponent<RectTransform>().offsetMax;
            offsetMax.y = 45;
            NumberOrCostumeScrollRect.transform.GetComponent<RectTransform>().offsetMax = offsetMax;
            equipButtonText.color = unSelectedColor;
            equipBg.enabled = true;
            baseAppearanceText.color = unSelectedColor;
            baseAppearancebg.enabled = true;
            costumeText.color = unSelectedColor;
            costumeBg.enabled = true;
            JerseyText.color = unSelectedColor;
            JerseyBg.enabled = true;
            numberText.color = selectedColor;
            numberBg.enabled = false;
            foreach (var kvp in equipPartButtons)
            {
                kvp.Value.gameObject.SetActive(false);
            }
            for (int i = 0; i != baseAppearancePartButtons.Count; ++i)
            {
                baseAppearancePartButtons[i].transform.parent.gameObject.SetActive(false);
                sameTypeAppearances[i].gameObject.SetActive(false);
            }
            for (int i = 0; i != jerseyPartButtons.Count; ++i)
            {
                jerseyPartButtons[i].gameObject.SetActive(false);
            }
            vcNumbersShow.Show();
            equipAttrPanel.SetFinalAttr();
        }

    }

    /// <summary>
    /// Waits one frame so Unity's layout pass runs with the grid and fitter enabled, then disables
    /// both.
    /// </summary>
    System.Collections.IEnumerator CloseLayout()
    {
        yield return null;

        gridLayoutGroup.enabled = false;
        fitter.enabled = false;
    }

    /// <summary>
    /// Locates the appearance section for the new appearance's part and swaps it in; needs
    /// InitAppearance to have created a section with that part.
    /// </summary>
    public void ReplaceBaseAppearance(uint baseAppearanceId)
    {
        Part part = EquipManager.Instance.GetBaseAppearance(baseAppearanceId).Part;
        VC_SamePartAppearanceShow appearancesPart = sameTypeAppearances.Find(o => o.part == part);
        appearancesPart.ReplaceAppearance(baseAppearanceId);
    }

    /// <summary>
    /// Highlights the part button for the section the scroll has reached; the costume tab has no
    /// part buttons and exits early.
    /// </summary>
    void OnScrollChanged(Vector2 v)
    {
        if (showPanelId == CostumePanelID) return;
        RectTransform contentTr = NumberOrCostumeContent as RectTransform;
        if (showPanelId == BaseAppearancePanelID)
        {
            // Only active children count, so the index matches the order of visible sections and
            // thus of the part buttons.
            contentActiveGameObjects.Clear();
            for (int i = 0; i < contentTr.childCount; i++)
            {
                var child = contentTr.GetChild(i);
                if (child.gameObject.activeSelf)
                {
                    contentActiveGameObjects.Add(child.gameObject);
                }
            }

            int index = 0;
            for (int i = 0; i < contentActiveGameObjects.Count; i++)
            {
                RectTransform rect = contentActiveGameObjects[i].transform as RectTransform;
                if (rect.gameObject.activeSelf)
                {
                    // Overlap test: section height minus the gap between its offset and the
                    // content's offset. E.g. height 300, section at -600 and content at 550 give
                    // 300 - 50 = 250, above 0.33 * 300 = 99, so that section's button is selected.
                    float num = rect.rect.height;
                    num -= Mathf.Abs(Mathf.Abs(rect.anchoredPosition.y) - Mathf.Abs(contentTr.anchoredPosition.y));
                    if (num > rect.rect.height * 0.33f)
                    {
                        baseAppearancePartButtons[index].UpdateLine();
                        break;
                    }
                    else
                    {
                        index++;
                    }
                }
            }
        }
        else if (showPanelId == JerseyPanelID)
        {
            contentActiveGameObjects.Clear();
            for (int i = 0; i < contentTr.childCount; i++)
            {
                var child = contentTr.GetChild(i);
                if (child.gameObject.activeSelf)
                {
                    contentActiveGameObjects.Add(child.gameObject);
                }
            }

            int index = 0;
            for (int i = 0; i < contentActiveGameObjects.Count; i++)
            {
                RectTransform rect = contentActiveGameObjects[i].transform as RectTransform;
                if (rect.gameObject.activeSelf)
                {
                    float num = rect.rect.height;
                    num -= Mathf.Abs(Mathf.Abs(rect.anchoredPosition.y) - Mathf.Abs(contentTr.anchoredPosition.y));
                    if (num > rect.rect.height * 0.33f)
                    {
                        jerseyPartButtons[index].UpdateLine();
                        break;
                    }
                    else
                    {
                        index++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Leaving the view announces the equipment panel closed, checks for dye hue changes, rebuilds
    /// the player, captures a new head image and puts the ball back.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgClosedEquipPanel);
        MessageDispatcher.Instance.DispatchMessage(msg);
        EquipManager.Instance.CheckEquipDyeHueChanged();
        EntityGenerator.Instance.MyPlayerRebuild();
        HeadSculpture.Instance.CaptureMyPlayerHead();
        HideBall();
    }

    /// <summary>
    /// Every message is first passed to the jersey, equipment, costume and number views, whichever
    /// tab is active, and then handled here by opcode.
    /// </summary>
    public override void ReciveMessage(global::Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        OPCODE_GAME opcode = message.OpCode();
        vc_jerseys.ReciveMessage(message);
        vc_equips.ReciveMessage(message);
        vcCostumesShow.ReciveMessage(message);
        vcNumbersShow.ReceiveMsg(message);
        switch (opcode)
        {
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                {
                    coinAndDiamondPanel.ReciveMessage(message);
                }
                break;
            case OPCODE_GAME.MsgRedTipUpdate:
                {
                    SetRedTip();
                    break;
                }
            case OPCODE_GAME.MsgEquipReplace:
                {
                    // The ids are read as ints and cast to uint; the attribute panel is refreshed
                    // for the new equipment.
                    ClientInnerMsg msg = message as ClientInnerMsg;
                    uint sourceId = (uint)msg.Get<int>(EquipInnerMsg.SourceId.ToString());
                    uint replaceId = (uint)msg.Get<int>(EquipInnerMsg.ReplacedId.ToString());

                    equipAttrPanel.SetFinalAttr();

                    // Finishes the wear-equipment guide step and shows a two-line prompt; on
                    // confirmation contactPoint2 is shown for 3 seconds.
                    if (Archive.GetGuidLevel() == GuidLevel.WearEquipment)
                    {
                        Archive.SetNextGuidLevel();
                        FingerGuid.CloseBlock();
                        PromptBox.Show(string.Empty, new string[]{TextManager.Instance["TXT_00627"].ToString(),
                            TextManager.Instance["TXT_00628"]},
                            () =>
                        {
                            equipAttrPanel.contactPoint2.gameObject.SetActive(true);
                            Timer.Register(3, () =>{
                                // OnDestroy clears equipAttrPanel, so this check keeps the timer
                                // callback from touching the panel after the view is gone.
                                if(equipAttrPanel != null)
                                    equipAttrPanel.contactPoint2.gameObject.SetActive(false);
                            });
                        });
                    }
                    break;
                }
            case OPCODE_GAME.MsgEquipUpgrade:
                {
                    ClientInnerMsg msg = message as ClientInnerMsg;
                    // Opens the upgrade window for that item and refreshes attributes both now and
                    // one frame later through RefreshAttr.
                    uint uniqueId = (uint)msg.Get<int>(EquipInnerMsg.EquipId.ToString());
                    ViewManager.Instance.OpenWindow("Equipment/EquipUpgradeWindow", false, uniqueId);
                    StartCoroutine(RefreshAttr());
                    equipAttrPanel.SetFinalAttr();
                }
                break;
            case OPCODE_GAME.OpAdsReward:
                {
                    foreach(var kvp in equipPartButtons)
                    {
                        kvp.Value.SetAds();
                    }
                }
                break;
            case OPCODE_GAME.MsgAppearanceReplace:
                {
                    ClientInnerMsg msg = message as ClientInnerMsg;
                    uint uinqueId = (uint)msg.Get<int>(EquipInnerMsg.AppearanceId.ToString());
                    ReplaceBaseAppearance(uinqueId);
                }
                break;
            case OPCODE_GAME.MsgOpenEquipAttrPanel:
                {
                    ClientInnerMsg msg = message as ClientInnerMsg;
                    // Shows the attribute difference for the equipment being previewed;
                    // MsgCloseEquipAttrPanel restores the final totals.
                    uint equipId = msg.Get<uint>("id");
                    equipAttrPanel.ShowEquipAttrDiff(equipId);
                }
                break;
            case OPCODE_GAME.MsgCloseEquipAttrPanel:
                {
                    ClientInnerMsg msg = message as ClientInnerMsg;
                    equipAttrPanel.SetFinalAttr();
                }
                break;
            case OPCODE_GAME.OpReplaceCostume:
                {
                    // Refreshes attributes immediately and again on the next frame.
                    StartCoroutine(RefreshAttr());
                    equipAttrPanel.SetFinalAttr();
                }
                break;
                case OPCODE_GAME.MsgOpenCostumePartShowPanel:
            {
                ClientInnerMsg msg = message as ClientInnerMsg;
                    uint id= msg.Get<uint>("id");
                    equipAttrPanel.ShowCostumeAttrDiff(id);
            }
                break;
                case OPCODE_GAME.MsgCloseCostumePartShowPanel:
                {
                    equipAttrPanel.SetFinalAttr();
                }
                break;
            // Printing or removing a jersey number changes attributes, so both only recompute the
            // final totals.
            case OPCODE_GAME.OpPrintJerseyNumber:
            case OPCODE_GAME.OpTakeDownJerseyNumber:
            {
                equipAttrPanel.SetFinalAttr();
            }
                break;
        }
    }

    /// <summary>
    /// Recomputes attributes after a one-frame wait, for callers that also refresh immediately.
    /// </summary>
    System.Collections.IEnumerator RefreshAttr()
    {
        yield return null;
        equipAttrPanel.SetFinalAttr();
    }

    /// <summary>
    /// Sets the red dots on the equipment, costume, appearance and jersey tabs from Tips, then lets
    /// the buttons of the current tab refresh their own dots; other tabs' buttons are updated when
    /// their tab is active and this runs again.
    /// </summary>
    public void SetRedTip()
    {
        homeRedTipImage.gameObject.SetActive(Tips.Instance.HaveNewEquip());
        costumeRedTip.gameObject.SetActive(Tips.Instance.HaveNewCostumePart());
        facadeRedTipImage.gameObject.SetActive(Tips.Instance.HaveNewBA());
        JerseyRedTipImage.gameObject.SetActive(Tips.Instance.HaveNewJersey());
        if (showPanelId == EquipPanelID)
        {
            foreach (var kvp in equipPartButtons)
            {
                kvp.Value.RedTip();
            }
        }
        else if (showPanelId == BaseAppearancePanelID)
        {
            for (int i = 0; i != baseAppearancePartButtons.Count; ++i)
            {
                baseAppearancePartButtons[i].RedTip();
            }
        }
        else if (showPanelId == JerseyPanelID)
        {
            foreach (var i in jerseyPartButtons)
            {
                i.RedTip();
            }
        }
    }

    /// <summary>
    /// Clearing the reference is what the timer callbacks test for before touching the panel.
    /// </summary>
    void OnDestroy()
    {
        equipAttrPanel = null;
    }

    /// <summary>
    /// Parents the ball to the player's Dummy_idle_ball node with zeroed local offset, unit scale
    /// and world rotation, then plays the Stopping clip for its full length; when the clip's event
    /// fires the ball is detached and idle starts next frame.
    /// </summary>
    void ShowBall()
    {
        Ball ball = Ball.GetBall();
        Player player = Player.GetMyPlayer();
        var tf = CoordinateSysExt.FindChildRecursive(player.transform, "Dummy_idle_ball");
        ball.transform.SetParent(tf, false);
        ball.transform.localPosition = Vector3.zero;
        ball.transform.localScale = Vector3.one;
        ball.transform.rotation = Quaternion.identity;
        float time = AnimationManager.Instance.GetClip(myPlayer.Animator, AnimationId.Stopping).length;
        player.SetAnimationClip(AnimationId.Stopping, true, time, (AnimationEventInfo info) =>
            {
                ball.transform.parent = null;
                StartCoroutine(NextFrameIdle(player));
            }, true);
    }

    /// <summary>
    /// Waits one frame after the ball is detached, then crossfades over 0.2 seconds to the male or
    /// female idle clip according to DataCenter.
    /// </summary>
    System.Collections.IEnumerator NextFrameIdle(Player player)
    {
        yield return null;
        player.CrossFaceClip(DataCenter.Instance.male ? AnimationId.IdelMale1 : AnimationId.IdelFemal1, 0.2f);
    }

    /// <summary>
    /// Reattaches the ball to the same node as ShowBall, without resetting rotation, and plays the
    /// kick-out clip.
    /// </summary>
    void HideBall()
    {
        Ball ball = Ball.GetBall();
        Player player = Player.GetMyPlayer();
        var tf = CoordinateSysExt.FindChildRecursive(player.transform, "Dummy_idle_ball");
        ball.transform.SetParent(tf, false);
        ball.transform.localPosition = Vector3.zero;
        ball.transform.localScale = Vector3.one;
        player.SetAnimationClip(AnimationId.BallKickOut, true);
    }

	/// <summary>
	/// Shows contactPoint2 for 3 seconds, the same sequence as the guide prompt callback, with the
	/// same null check on equipAttrPanel.
	/// </summary>
	void ShowContactPoint()
	{
        equipAttrPanel.contactPoint2.gameObject.SetActive(true);
		Timer.Register(3, () =>{
			if(equipAttrPanel != null)
				equipAttrPanel.contactPoint2.gameObject.SetActive(false);
		});
	}
}
