/*
 * Drives a football game's main-menu screen. It wires the menu's buttons, red-dot badges, chat
 * preview, coin, diamond and fan counters, and the tutorial prompts to shared singletons such as
 * DataCenter, ViewManager and Archive. Init looks up the child widgets by name once and attaches
 * the fixed listeners. Intial runs each time the view is entered and re-derives locks, badges,
 * camera, player pose and ball placement from current data. ReciveMessage then keeps the screen in
 * step with server and in-client messages. Timers it creates go into timerList so OnLeave can
 * cancel them, and coroutines hold back guides until a frame passes or all windows are closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Pk2Proto;
using DG.Tweening;
using System.Linq;

public class VC_MainMenu : ViewComponetBase {

    Button ChatButton;
    Transform LotteryRedTip;
    Button ChatWorldButton;
    Button ChatClubButton;
    Text NewMessageText;
    Button StoreButton;
    Image StoreRedTip;
    Text ChestCountText;
    Button matchButton;
    Button equipButton;
    Text playerName;
    Button rankingButton;
    Text fansCount;
    Slider fansSlider;
    Image tophy;
    Image letterIcon;

    /// <summary>
    /// Public so other code can reach them; Intial, OpAdsReward and MsgMyPlayerDateChanged all
    /// rewrite these labels from MyPlayerMsg.BasicData through GetValueHelper.
    /// </summary>
    public Text coinCount;
    public Text diamondCount;
    public Button headImageButton;
    public Button plusCoinBtn;
    public Button plusDiamonBtn;

    private Image equipTipImage;
    ADOverPanel adOverPanel;
    Image rankingArrow;
    Image nationImage;
    Text clubName;
    Image flag1;
    Image flag2;
    Button clubButton;
    Transform clubNotificationTip;
    /// <summary>
    /// Table path read by Intial only when DataCenter.HeadIconList is still empty, to seed that
    /// list with 25 consecutive icon names.
    /// </summary>
    static string headIconPath = "DataDesign/HeadIcon";
    public DataSet headIconData;
    GameObject promtBox;
    int secInit;
    Button cartasButton;
    Button skillButton;
    Button helpshiftBtn;
    Image maskImage;
    /// <summary>
    /// When true, the next OpLoadstadiums reply switches to the stadium view and dispatches
    /// MsgOpenMatchView, then clears this flag again.
    /// </summary>
    public bool isOnClick = false;
    /// <summary>
    /// Guards Init. Several listeners are added as lambdas, which RemoveListener cannot take off,
    /// so a second run would stack duplicate handlers.
    /// </summary>
    bool inited;
    /// <summary>
    /// Holds the click-hint timer from ReturnMainGuide, so that timer's callback can cancel itself
    /// after it stops the effect.
    /// </summary>
    Timer timer;
    Button taskButton;
    Text taskText;
    Button activitiesButton;
    Text activitiesText;
    Button leagueRewardButton;
    Text leagueRewardText;
    Text cartasInfoText;
    Image cartasInfoImage;
    Transform taskTipImage;
    Transform letterGift;
    /// <summary>
    /// Fully transparent white, the target colour of the cartas reward preview fade.
    /// </summary>
    Color cor1 = new Color(1, 1, 1, 0f);
    /// <summary>
    /// Captured from cartasInfoText just before the fade starts, and written back to the tip and
    /// info texts once the fade ends.
    /// </summary>
    Color cor2;
    /// <summary>
    /// Opaque white, written back to the preview images after the fade.
    /// </summary>
    Color cor3 = new Color(1, 1, 1, 1);
    Color cor4;
    Transform letterGiftContent;
    Text tipText;
    /// <summary>
    /// Set whenever a tutorial step is running. While true, Intial, MsgClosedEquipPanel,
    /// MsgOpenWeekResult1 and ShowLeagueResult hold back their pop-ups (daily login, weekly league
    /// result, league result) so they do not cover the guide.
    /// </summary>
    public bool isGUid = false;
    /// <summary>
    /// Reward data for the cartas preview, cleared and rebuilt on each ShowNextCartasRewards call.
    /// </summary>
    List<VC_GiftItem> giftItemList = new List<VC_GiftItem>();
    /// <summary>
    /// Cloned gift widgets shown in the cartas preview. They are destroyed when the fade completes,
    /// and Intial destroys any left over.
    /// </summary>
    List<GameObject> giftList = new List<GameObject>();
    GameObject particle;
    /// <summary>
    /// Every timer registered here is cancelled by OnLeave, so a callback cannot touch widgets
    /// after the view is left.
    /// </summary>
    List<Timer> timerList = new List<Timer>();
    /// <summary>
    /// Remaining seconds fed to ShowActivityRemainTime, which sorts the list ascending before
    /// reading it.
    /// </summary>
    List<long> timeList = new List<long>();
    OpenChestShow chestShowPanel;

    /// <summary>
    /// Set by ClubFun. The OpNextCanJoinClubs reply switches to the join-club view only when this
    /// is true.
    /// </summary>
    bool isOnclickCLub = false;

    Button cupButton;//奖杯button
    Text cupButtonName1;
    Text cupButtonName2;
    Button careerButton;//职业生涯button;
    Text careerButtonName1;
    Text careerButtonName2;
    Text cupTipText;//气泡文字
    Text carrerTipText;
    Button prizeWheelButton;
    Text prizeWheelText;

    Image skillTipImage;
    Text skillTipText1;
    Text equipTipText1;

    private Vector2 lastTouchPos;
    private int iii = 0;
    private CostumePassDueTipPanel _costumePassDueTipPanel;
    /// <summary>
    /// Created on first access from the prefab, parented under this view with worldPositionStays
    /// false so it keeps its UI layout, and left inactive until something shows it.
    /// </summary>
    private CostumePassDueTipPanel costumePassDueTipPanel {
        get {
            if (_costumePassDueTipPanel == null) {
                _costumePassDueTipPanel = GameObject.Instantiate(
                        ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/CosutmePassDueTipPanel"))
                    .GetComponent<CostumePassDueTipPanel>();
                _costumePassDueTipPanel.transform.SetParent(transform, false);
                _costumePassDueTipPanel.gameObject.SetActive(false);
            }

            return _costumePassDueTipPanel;
        }
    }

    private ShowUnreadEmailAmount mailShow;
    private Button watchVideoButton;
    private Timer watchVideoTimer;
    private GameObject globalBlock;

    Text PlayButtonName1;
    Text PlayButtonName2;
    Text ClubButtonName;
    Text LeagueButtonName;
    Text MainButtonName;
    Text ShopButtonName;
    Text PowerButtonName;
    Text EqupmentButtonName;

    /// <summary>
    /// Resolves each widget by searching the hierarchy by name, then attaches listeners and applies
    /// the archive-driven unlock and guide rules. The inited flag makes later calls return at once,
    /// so Intial can call this on every entry.
    /// </summary>
    private void Init() {
        if (inited) {
            return;
        }
        inited = true;
        // This button is searched under the canvas instead of this transform, so it can sit
        // outside this view's own hierarchy.
        watchVideoButton = CoordinateSysExt.FindChildRecursive(canvas.transform, "WatchvideoButton").GetComponent<Button>();
        activitiesButton = CoordinateSysExt.FindChildRecursive(transform, "ActivitiesButton").GetComponent<Button>();
        mailShow = CoordinateSysExt.FindChildRecursive(transform, "Email").GetComponentInChildren<ShowUnreadEmailAmount>();
        activitiesText = CoordinateSysExt.FindChildRecursive(transform, "ActivitiesText").GetComponent<Text>();
        activitiesButton.onClick.AddListener(() => {
             Singleton<ViewManager>.Instance.OpenWindow("ActivitiesGiftBag/Win_ActivitiesGiftBag");
        });

        taskButton = CoordinateSysExt.FindChildRecursive(transform, "TaskButton").GetComponent<Button>();
        taskText = CoordinateSysExt.FindChildRecursive(transform, "TaskText").GetComponent<Text>();
        taskButton.onClick.AddListener(() => {
            Singleton<ViewManager>.Instance.OpenWindow("TaskReward/Win_TaskReward");
        });

        cupButton = CoordinateSysExt.FindChildRecursive(transform, "CupButton").GetComponent<Button>();
        cupButtonName1 = CoordinateSysExt.FindChildRecursive(transform, "CupButtonName1").GetComponent<Text>();
        cupButtonName2 = CoordinateSysExt.FindChildRecursive(transform, "CupButtonName2").GetComponent<Text>();
        careerButton = CoordinateSysExt.FindChildRecursive(transform, "CareerButton").GetComponent<Button>();
        careerButtonName1 = CoordinateSysExt.FindChildRecursive(transform, "CareerButtonName1").GetComponent<Text>();
        careerButtonName2 = CoordinateSysExt.FindChildRecursive(transform, "CareerButtonName2").GetComponent<Text>();
        cupTipText = CoordinateSysExt.FindChildRecursive(transform, "CupTipText").GetComponent<Text>();
        carrerTipText = CoordinateSysExt.FindChildRecursive(transform, "CarrerTipText").GetComponent<Text>();

        // With a 0.1 threshold, clicks on pixels whose alpha is below 0.1 are ignored, so these
        // irregularly shaped buttons react only on their visible parts.
        careerButton.GetComponent<Image>().alphaHitTestMinimumThreshold = 0.1f;
        cupButton.GetComponent<Image>().alphaHitTestMinimumThreshold = 0.1f;

        // Speed 0 freezes the tip bubble animation until the career button is clicked.
        Animator carrerAni = carrerTipText.GetComponent<Animator>();
        carrerAni.speed = 0;
        // A click locks the button and its press animation, plays the tip for 2 seconds, then
        // restores both and freezes the tip again. The timer sits in timerList, and Intial resets
        // the same states in case OnLeave cancelled the timer mid-way.
        careerButton.onClick.AddListener(() => {
            careerButton.interactable = false;
            careerButton.GetComponent<ButtonAnimation>().enabled = false;
            carrerAni.speed = 1;
            Timer timer = 
                Timer.Register(2, () => {
                    careerButton.interactable = true;
                    careerButton.GetComponent<ButtonAnimation>().enabled = true;
                    carrerAni.speed = 0;
                });
            timerList.Add(timer);        
        });
        Animator cupAni = cupTipText.GetComponent<Animator>();
        cupAni.speed = 0;
        // Same 2-second lock-and-play cycle as the career button, applied to the cup tip.
        cupButton.onClick.AddListener(() => {
            cupButton.interactable = false;
            cupButton.GetComponent<ButtonAnimation>().enabled = false;
            cupAni.speed = 1;
            Timer timer = Timer.Register(2,
                () => {
                    cupButton.interactable = true;
                    cupButton.GetComponent<ButtonAnimation>().enabled = true;
                    cupAni.speed = 0;
                });
            timerList.Add(timer);
        });

        leagueRewardButton = CoordinateSysExt.FindChildRecursive(transform, "LeagueRewardButton").GetComponent<Button>();
        leagueRewardText = CoordinateSysExt.FindChildRecursive(transform, "LeagueRewardText").GetComponent<Text>();
        // Needs leagueRewardButton assigned above, because it shows or hides that button from the
        // accrued coin estimate.
        checkLeagueCoinReward();
        leagueRewardButton.onClick.RemoveAllListeners();
        // Clicking hides the button first, so it does not stay visible behind the reward window it
        // opens.
        leagueRewardButton.onClick.AddListener(() => {
            leagueRewardButton.gameObject.SetActive(false);
            Singleton<ViewManager>.Instance.OpenWindow("LeagueReward/Win_LeagueReward");
        });

        // The tip starts hidden and is turned on below if at least one task is claimable.
        taskTipImage = CoordinateSysExt.FindChildRecursive(transform, "TaskTipImage");
        taskTipImage.gameObject.SetActive(false);
        if (Singleton<DataCenter>.Instance.userTaskInfo != null) {
            // A task counts as claimable when its RemainTime is 0 or less and CompleteTask has
            // reached the target of its current step.
            for (int i = 0; i < Singleton<DataCenter>.Instance.userTaskInfo.AllTask.Count; i++) {
                UserTask userTask = Singleton<DataCenter>.Instance.userTaskInfo.AllTask[i];
                // TaskId and TaskIndex are 1-based: TaskId 3 with TaskIndex 2 reads
                // TaskInfo[2].Tasks[1].
                TaskInfo taskInfo = Singleton<DataCenter>.Instance.allTaskInfo.TaskInfo[userTask.TaskId - 1];
                if (userTask.RemainTime <= 0 && userTask.CompleteTask >= taskInfo.Tasks[userTask.TaskIndex - 1].Value) {
                    // The first time any claimable task is seen, the archive records it and the
                    // guide moves to TaskGuidPart2.
                    if (!Archive.GetCompleteTask()) {
                        Archive.SetCompleteTask(1);
                        Archive.SetGuidLevel(GuidLevel.TaskGuidPart2);
                    }
                    taskTipImage.gameObject.SetActive(true);
                    // Only while the archive is at TaskGuidPart2 does a claimable task also start
                    // the finger guide on the task button.
                    if (Archive.GetGuidLevel() == GuidLevel.TaskGuidPart2) {
                        isGUid = true;
                        StartCoroutine(TaskGuid());
                    }
                }
            }
        }

        maskImage = CoordinateSysExt.FindChildRecursive(transform, "MaskImage").GetComponent<Image>();
        maskImage.gameObject.SetActive(false);

        fansCount = CoordinateSysExt.FindChildRecursive(transform, "FansCount").GetComponent<Text>();
        fansCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans);

        fansSlider = CoordinateSysExt.FindChildRecursive(transform, "FansSlider").GetComponent<Slider>();
        tophy = CoordinateSysExt.FindChildRecursive(transform, "tophy").GetComponent<Image>();
        letterIcon = CoordinateSysExt.FindChildRecursive(transform, "LetterIcon").GetComponent<Image>();

        cartasButton = CoordinateSysExt.FindChildRecursive(transform, "CartasButton").GetComponent<Button>();
        cartasInfoText = CoordinateSysExt.FindChildRecursive(transform, "CartasInfoText").GetComponent<Text>();
        // The cartas info bubble stays hidden until ShowNextCartasRewards shows it.
        cartasInfoText.transform.parent.gameObject.SetActive(false);
        cartasInfoImage = CoordinateSysExt.FindChildRecursive(transform, "CartasInfoImage").GetComponent<Image>();

        skillButton = CoordinateSysExt.FindChildRecursive(transform, "PowerButton").GetComponent<Button>();

        flag1 = CoordinateSysExt.FindChildRecursive(transform, "Flag1").GetComponent<Image>();
        flag2 = CoordinateSysExt.FindChildRecursive(transform, "Flag2").GetComponent<Image>();

        headImageButton = CoordinateSysExt.FindChildRecursive(transform, "HeadImage").GetComponent<Button>();
        // Removing before adding keeps exactly one copy of a method-group listener. The same
        // pattern is used for the other named handlers below.
        headImageButton.onClick.RemoveListener(HeadImageButton);
        headImageButton.onClick.AddListener(HeadImageButton);

        ChatButton = CoordinateSysExt.FindChildRecursive(transform, "ChatButton").GetComponent<Button>();
        ChatButton.onClick.RemoveListener(ChatButtonFun);
        ChatButton.onClick.AddListener(ChatButtonFun);

        prizeWheelButton = CoordinateSysExt.FindChildRecursive(transform, "PrizeWheelButton").GetComponent<Button>();
        prizeWheelText = CoordinateSysExt.FindChildRecursive(transform, "PrizeWheelText").GetComponent<Text>();
        prizeWheelButton.onClick.RemoveAllListeners();
        // The lambda reads LotteryRedTip when clicked, and the field is assigned just below, so it
        // is set by the time a click can happen.
        prizeWheelButton.onClick.AddListener(() => {
            Singleton<ViewManager>.Instance.OpenWindow("Lottery/Win_Lottery", false);
            CameraManager.Instance.OpenCamera(CameraManager.CameraType.LotteryCamera);
            LotteryRedTip.gameObject.SetActive(false);
        });
        LotteryRedTip = CoordinateSysExt.FindChildRecursive(transform, "LotteryRedTip");
        // The red dot shows while at least one free lottery draw is available.
        if (LotteryManager.Instance.canFreeLottery > 0) {
            LotteryRedTip.gameObject.SetActive(true);
        } else {
            LotteryRedTip.gameObject.SetActive(false);
        }


        // The slider is optional. When present, its value sets the transparency of the player
        // model through OnSliderValChanged.
        Transform sliderTransform = CoordinateSysExt.FindChildRecursive(transform, "Slider");
        if (sliderTransform != null) {
            sliderTransform.GetComponent<Slider>().onValueChanged.AddListener(OnSliderValChanged);
        }

        playerName = CoordinateSysExt.FindChildRecursive(transform, "PlayerNameText").GetComponent<Text>();

        nationImage = CoordinateSysExt.FindChildRecursive(transform, "NationImage").GetComponent<Image>();
        
        rankingArrow = CoordinateSysExt.FindChildRecursive(transform, "RankingArrow").GetComponent<Image>();
        // On a UTC Monday the arrow is hidden unless the league level is 1. On other days the up
        // flag wins over the down flag, and with neither flag set the arrow stays hidden.
        if (DateTime.UtcNow.DayOfWeek == DayOfWeek.Monday && Singleton<DataCenter>.Instance.currentLeagueLv != 1) {
            rankingArrow.gameObject.SetActive(false);
        }
        else if (Singleton<DataCenter>.Instance.showUpArrow) {
            rankingArrow.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Main/icon_arrowup");
            rankingArrow.gameObject.SetActive(true);
        }
        else if (Singleton<DataCenter>.Instance.showDownArrow) {
            rankingArrow.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Main/icon_arrowdown");
            rankingArrow.gameObject.SetActive(true);
        }
        else {
            rankingArrow.gameObject.SetActive(false);
        }

        coinCount = CoordinateSysExt.FindChildRecursive(transform, "CoinCount").GetComponent<Text>();
        diamondCount = CoordinateSysExt.FindChildRecursive(transform, "DiamondCount").GetComponent<Text>();

        equipButton = CoordinateSysExt.FindChildRecursive(transform, "EquipButton").GetComponent<Button>();
        // The red tip is searched inside the equip button. Its LockImage is hidden here, and
        // Intial shows it again while equipment is still locked.
        equipTipImage = CoordinateSysExt.FindChildRecursive(equipButton.transform, "RedTipImage").GetComponent<Image>();
        CoordinateSysExt.FindChildRecursive(equipButton.transform, "LockImage").gameObject.SetActive(false);
        matchButton = CoordinateSysExt.FindChildRecursive(transform, "MatchButton").GetComponent<Button>();
        matchButton.onClick.RemoveListener(OnMatchButton);
        matchButton.onClick.AddListener(OnMatchButton);
        rankingButton = CoordinateSysExt.FindChildRecursive(transform, "RankingButton").GetComponent<Button>();
        rankingButton.onClick.RemoveListener(OnRankingButtonClick);
        rankingButton.onClick.AddListener(OnRankingButtonClick);
        clubButton = CoordinateSysExt.FindChildRecursive(transform, "ClubButton").GetComponent<Button>();
        clubNotificationTip = CoordinateSysExt.FindChildRecursive(transform, "ClubNotificationTip");

        //钻石和金币加号按钮
        plusCoinBtn = CoordinateSysExt.FindChildRecursive(transform, "PlusCoin").GetComponent<Button>();
        plusDiamonBtn = CoordinateSysExt.FindChildRecursive(transform, "PlusDiamond").GetComponent<Button>();

        plusCoinBtn.onClick.RemoveListener(PlusCoinBtn);
        plusCoinBtn.onClick.AddListener(PlusCoinBtn);
        plusDiamonBtn.onClick.RemoveListener(PlusDiamondBtn);
        plusDiamonBtn.onClick.AddListener(PlusDiamondBtn);

        // The world and club buttons act as a toggle: the world button is visible in world mode
        // and switches to club, and the club button does the reverse.
        ChatWorldButton = CoordinateSysExt.FindChildRecursive(transform, "WorldButton").GetComponent<Button>();
        ChatWorldButton.onClick.RemoveListener(ShowClubChatText);
        ChatWorldButton.onClick.AddListener(ShowClubChatText);

        ChatClubButton = CoordinateSysExt.FindChildRecursive(transform, "ChatClubButton").GetComponent<Button>();
        ChatClubButton.onClick.RemoveListener(ShowWorldChatText);
        ChatClubButton.onClick.AddListener(ShowWorldChatText);

        NewMessageText = CoordinateSysExt.FindChildRecursive(transform, "NewMessageText").GetComponent<Text>();

        StoreRedTip = CoordinateSysExt.FindChildRecursive(transform, "StoreRedTipImage").GetComponent<Image>();
        
        CoordinateSysExt.FindChildRecursive(transform, "Email").GetComponent<Button>().onClick.AddListener(GoToEmailView);
        // The skill tip starts hidden. SkillTip only ever turns it on.
        skillTipImage = CoordinateSysExt.FindChildRecursive(skillButton.transform, "SkillTipImage").GetComponent<Image>();
        skillTipImage.gameObject.SetActive(false);
        skillTipText1 = CoordinateSysExt.FindChildRecursive(skillTipImage.transform, "TipText1").GetComponent<Text>();
        equipTipText1 = CoordinateSysExt.FindChildRecursive(equipTipImage.transform, "TipText1").GetComponent<Text>();

        PlayButtonName1 = CoordinateSysExt.FindChildRecursive(transform, "PlayButtonName1").GetComponent<Text>();
        PlayButtonName2 = CoordinateSysExt.FindChildRecursive(transform, "PlayButtonName2").GetComponent<Text>();
        ClubButtonName = CoordinateSysExt.FindChildRecursive(transform, "ClubButtonName").GetComponent<Text>();
        LeagueButtonName = CoordinateSysExt.FindChildRecursive(transform, "LeagueButtonName").GetComponent<Text>();
        MainButtonName = CoordinateSysExt.FindChildRecursive(transform, "MainButtonName").GetComponent<Text>();
        ShopButtonName = CoordinateSysExt.FindChildRecursive(transform, "ShopButtonName").GetComponent<Text>();
        PowerButtonName = CoordinateSysExt.FindChildRecursive(transform, "PowerButtonName").GetComponent<Text>();
        EqupmentButtonName = CoordinateSysExt.FindChildRecursive(transform, "EqupmentButtonName").GetComponent<Text>();
        

        clubName = CoordinateSysExt.FindChildRecursive(transform, "ClubName").GetComponent<Text>();
        // TaskGuidEnd opens the task reward window one frame later.
        if (Archive.GetGuidLevel() == GuidLevel.TaskGuidEnd) {
            StartCoroutine(TaskGuidEnd());
        }
        // Reaching 500 fans unlocks the task and activities entries once and starts task guide
        // part 1.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans >= 500 && !Archive.GetShowTask()) {
            Archive.SetShowTask(1);
            Archive.SetGuidLevel(GuidLevel.TaskGuidPart1);
        }
        // Reaching 1000 fans unlocks the prize wheel once and records that event a single time.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans >= 1000 && !Archive.GetShowActivity()) {
            Archive.SetShowActivity(1);
            Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.TurnTableOpen);
        }

        // Visibility follows the stored flag, not the current fan count, so the wheel stays
        // available after it is first unlocked.
        if (Archive.GetShowActivity()) {
            prizeWheelButton.transform.parent.gameObject.SetActive(true);
        } else {
            prizeWheelButton.transform.parent.gameObject.SetActive(false);
        }

        // Task and activities entries share the same unlock flag.
        if (Archive.GetShowTask()) {
            taskButton.transform.parent.gameObject.SetActive(true);
            activitiesButton.transform.parent.gameObject.SetActive(true);
        } else {
            taskButton.transform.parent.gameObject.SetActive(false);
            activitiesButton.transform.parent.gameObject.SetActive(false);
            
        }

        // The guide level here may have been set at the 500-fan check just above or in an earlier
        // session.
        if (Archive.GetGuidLevel() == GuidLevel.TaskGuidPart1) {
            isGUid = true;
            StartCoroutine(TaskGuid());
        }
        // Runs after all label lookups, because MultiLanguage writes into those Text fields.
        MultiLanguage();

        // The Google bind prompt needs no Google binding in the archive, no earlier prompt this
        // session, no Facebook id, and MaxStaNum of at least 3. HaveShowBindView is set before
        // opening so it is offered once.
        if (!Archive.GetGoogleHaveBind()  &&
            !GoogleGameLogin.Instance.HaveShowBindView && 
            Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.FacebookId == 0 ) {

            if (Singleton<DataCenter>.Instance.MaxStaNum >= 3) {
                GoogleGameLogin.Instance.HaveShowBindView = true;
                Singleton<ViewManager>.Instance.OpenWindow("GoogleBind/Win_BindGoogleTip");
            }
        }

    }

    /// <summary>
    /// Estimates the league coins accrued since LastGetLeagueRewardTime as floor(minutes ×
    /// CoinAwardPerM), with minutes capped at 240. Example: 1799 s with a rate of 1.5 gives 29
    /// minutes and 43 coins. When no LeagueData matches playerLeagueLevel, the estimate stays 0 and
    /// the button is hidden.
    /// </summary>
    private void checkLeagueCoinReward() {
        LeagueData leagueData = Singleton<DataCenter>.Instance.leagueInfoList.Find(o => (long)o.LeagueLv == Singleton<DataCenter>.Instance.playerLeagueLevel);


        float coinCount = 0;
        if (leagueData != null) {
            long lastUTCTime = Singleton<DataCenter>.Instance.LastGetLeagueRewardTime;
            long currentUTCTime = TimeHelper.utcNow;
            long timeDiffSec = currentUTCTime - lastUTCTime;
            // 14400 seconds is 240 minutes, so any gap of four hours or more pays the same
            // 240-minute amount.
            if (timeDiffSec >= 14400) {
                float can_reward_m = Mathf.Floor(240);
                coinCount = (Mathf.Floor(can_reward_m * leagueData.CoinAwardPerM));

            } else {
                // timeDiffSec / 60 is long integer division, so whole minutes are already dropped
                // before Mathf.Floor.
                float can_reward_m = Mathf.Floor(timeDiffSec / 60);
                coinCount = (Mathf.Floor(can_reward_m * leagueData.CoinAwardPerM));
            }
        }

        // The button appears only when the server allows a claim and more than 30 coins have
        // accrued. It is not re-shown while the reward window is open or the button is already
        // active.
        if (Singleton<DataCenter>.Instance.canGetLeagueReward && coinCount > 30) {
            if (!Singleton<ViewManager>.Instance.IsWindowOpen("LeagueReward/Win_LeagueReward") && !leagueRewardButton.gameObject.activeSelf) {
                leagueRewardButton.gameObject.SetActive(true);
            }
        } else {
            if (leagueRewardButton.gameObject.activeSelf) {
                leagueRewardButton.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 刷新广告按钮
    /// </summary>
    private IEnumerator RefreshVideoButton(float t){
        // Waits t seconds, then rebuilds the free-ad button from the remaining counts of the two
        // ad types. With none left it hides the button. With one left it shows that type's sprite
        // and reward id. With both left it picks one at random.
        yield return new WaitForSeconds(t);
        // Clearing first means each refresh leaves exactly one click handler, whichever branch
        // runs.
        watchVideoButton.onClick.RemoveAllListeners();
        if (Singleton<AdsManager>.Instance.GetAdsRemainCount((uint)AD_TYPE.WatchAdGetRes) == 0 &&
            Singleton<AdsManager>.Instance.GetAdsRemainCount((uint)AD_TYPE.WatchAdGetDiam) == 0) {
            watchVideoButton.gameObject.SetActive(false);
            yield break;
        }
        // From here on at least one of the two ad types has views left.
        bool hasAd = true;
        watchVideoButton.gameObject.SetActive(hasAd);
        // Only diamond ads remain: gem sprite, and a watched video requests the diamond reward.
        if ( Singleton<AdsManager>.Instance.GetAdsRemainCount((uint)AD_TYPE.WatchAdGetRes) == 0 && 
             Singleton<AdsManager>.Instance.GetAdsRemainCount((uint)AD_TYPE.WatchAdGetDiam) != 0) {
            watchVideoButton.image.sprite = ResourceManager.Instance.Load<Sprite>("UI/Main/button_freegem");
            watchVideoButton.onClick.AddListener(() => {
                Singleton<AdsManager>.Instance.WatchVideo(() => {
                    // MainDiamondAdsId goes with the gem sprite and MainCoinAdsId with the resource sprite. Keep
                    // each sprite paired with its id.
                    Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.MainDiamondAdsId);
                });
            });
        } else if(Singleton<AdsManager>.Instance.GetAdsRemainCount((uint)AD_TYPE.WatchAdGetRes) != 0 &&
        Singleton<AdsManager>.Instance.GetAdsRemainCount((uint)AD_TYPE.WatchAdGetDiam) == 0)
        {
            // Only resource ads remain: resource sprite, and a watched video requests the coin
            // reward.
            watchVideoButton.image.sprite = ResourceManager.Instance.Load<Sprite>("UI/Main/button_freeres");
            watchVideoButton.onClick.AddListener(() => {
                Singleton<AdsManager>.Instance.WatchVideo(() => {
                    Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.MainCoinAdsId);
                });
            });
        }
        else if (Singleton<AdsManager>.Instance.GetAdsRemainCount((uint)AD_TYPE.WatchAdGetRes) != 0 &&
            Singleton<AdsManager>.Instance.GetAdsRemainCount((uint)AD_TYPE.WatchAdGetDiam) != 0) {
            // Range(0, 2) on ints returns 0 or 1, so coin and gem offers are picked with equal
            // odds.
            int randomIndex = UnityEngine.Random.Range(0, 2);
            if (randomIndex == 0) {
				watchVideoButton.image.sprite = ResourceManager.Instance.Load<Sprite>("UI/Main/button_freeres");
                watchVideoButton.onClick.AddListener(() => {
					Singleton<AdsManager>.Instance.WatchVideo(() => {
                        Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.MainCoinAdsId);
                    });
                });
            } else {
				watchVideoButton.image.sprite = ResourceManager.Instance.Load<Sprite>("UI/Main/button_freegem");
                watchVideoButton.onClick.AddListener(() => {
					Singleton<AdsManager>.Instance.WatchVideo(() => {
                        Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.MainDiamondAdsId);
                    });
                });
            }
        }
    }

    /// <summary>
    /// Shows the continue-match prompt half a second after MsgContinueMatchGuid arrives.
    /// </summary>
    IEnumerator ContinueMatch() {
        yield return new WaitForSeconds(0.5f);
        PromptBox.Show(null, Singleton<TextManager>.Instance["TXT_00634"]);
    }

    /// <summary>
    /// Waits one frame, so the task reward window opens after the rest of Init and the current
    /// frame's setup have run.
    /// </summary>
    IEnumerator TaskGuidEnd() {
        yield return null;
        Singleton<ViewManager>.Instance.OpenWindow("TaskReward/Win_TaskReward");
        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.ChallengeTasksguidOver);
    }

    /// <summary>
    /// Waits one frame, then points the finger guide down at the task button and records the guide
    /// event.
    /// </summary>
    IEnumerator TaskGuid() {
        yield return null;
        FingerGuid.Show(taskButton.GetComponent<RectTransform>(), null, FingerGuid.MyDirection.down);
        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.ChallengeTasksguid);
    }

    /// <summary>
    /// Adds the daily pack's remaining seconds when it has not yet ended, sorts all queued spans
    /// ascending, and writes only the smallest one to activitiesText.
    /// </summary>
    private void ShowActivityRemainTime() {
        if (StoreManager.Instance.DailyPack.DailyPack != null && StoreManager.Instance.DailyPack.DailyPack[0].EndTime > TimeHelper.Now) {
            timeList.Add(StoreManager.Instance.DailyPack.DailyPack[0].EndTime - TimeHelper.Now);
        }
        timeList.Sort(delegate (long x, long y) {
            return x.CompareTo(y);
        });
        for (int i = 0; i < timeList.Count; i++) {
            TimeSpan ts = TimeSpan.FromSeconds(timeList[i]);
            float hours = ts.Hours;
            // ts.Hours is only the hours part of the span: 3700 s gives 1 and passes, and 90000 s
            // (1 day 1 hour) also gives 1.
            if (hours <= 1) {
                activitiesText.text = GetRemainTime(timeList[i]);
            }
            // The unconditional break means only the first, smallest span is ever checked.
            break;
        }
    }
    /// <summary>
    /// Formats seconds as two-digit fields joined by ':'. Under a day it gives hh:mm (3700 gives
    /// "01:01"). With days and zero minutes it gives dd:hh (90000 gives "01:01"). Otherwise it
    /// gives dd:hh:mm (90061 gives "01:01:01"). Zero or negative input returns two spaces.
    /// </summary>
    public string GetRemainTime(float time) {
        string tmp;
        if (time > 0) {
            TimeSpan ts = TimeSpan.FromSeconds(time);
            float day = ts.Days;
            float hours = ts.Hours;
            float minutes = ts.Minutes;
            string d = ":";
            string h = ":";
            string m = ":";
            if ((int)day == 0) {
                tmp = ((int)hours).ToString().PadLeft(2, '0') + h + ((int)minutes).ToString().PadLeft(2, '0');
            } else {
                if ((int)minutes == 0) {
                    tmp = ((int)day).ToString().PadLeft(2, '0') + d + ((int)hours).ToString().PadLeft(2, '0');
                } else {
                    tmp = ((int)day).ToString().PadLeft(2, '0') + d + ((int)hours).ToString().PadLeft(2, '0') + h + ((int)minutes).ToString().PadLeft(2, '0');
                }
            }
        } else {
            tmp = "  ";
        }
        return tmp;
    }
    /// <summary>
    /// Opens the gem-and-coin store with false as its second argument. PlusCoinBtn passes true for
    /// the same store part.
    /// </summary>
    private void PlusDiamondBtn() {
        Singleton<ViewManager>.Instance.OpenView("Store/NewStoreView", new object[] { StorePart.GemAndCoinStore, false });
    }
    private void PlusCoinBtn() {
        Singleton<ViewManager>.Instance.OpenView("Store/NewStoreView", new object[] { StorePart.GemAndCoinStore, true });
    }
    /// <summary>
    /// Asks the server for this player's detailed info; the reply is handled under
    /// OpMyDetailedData. The button is disabled for 1 second, so repeated taps send no extra
    /// request in that time.
    /// </summary>
    private void HeadImageButton() {
        MyDetailedInfo detailedInfo = new MyDetailedInfo();
        detailedInfo.UserId = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id;
        Singleton<Game>.Instance.SendExternalMsg(detailedInfo);
        headImageButton.enabled = false;
        Timer timer = Timer.Register(1f, () => {
            headImageButton.enabled = true;
        });
        timerList.Add(timer);
    }
    /// <summary>
    /// Static because it uses no instance state. It only opens the chat window.
    /// </summary>
    static void ChatButtonFun() {
        Singleton<ViewManager>.Instance.OpenWindow("Chat/Win_Chat");
    }
    /// <summary>
    /// Writes every localised label and refreshes the skill tip and, when club data exists, the
    /// club icon. It runs from Init and again on MsgReturnMain, so labels follow a language change.
    /// </summary>
    private void MultiLanguage() {
        SkillTip();
        if (Singleton<DataCenter>.Instance.myClubDataMsg != null) {
            ClubIconFun();
        }
        equipTipText1.text = (string)Singleton<TextManager>.Instance["TXT_00635"];
        PlayButtonName1.text = (string)Singleton<TextManager>.Instance["TXT_00642"];
        PlayButtonName2.text = (string)Singleton<TextManager>.Instance["TXT_00642"];
        ClubButtonName.text = (string)Singleton<TextManager>.Instance["TXT_00645"];
        LeagueButtonName.text = (string)Singleton<TextManager>.Instance["TXT_00646"];
        MainButtonName.text = (string)Singleton<TextManager>.Instance["TXT_00647"];
        ShopButtonName.text = (string)Singleton<TextManager>.Instance["TXT_00648"];
        PowerButtonName.text = (string)Singleton<TextManager>.Instance["TXT_00643"];
        EqupmentButtonName.text = (string)Singleton<TextManager>.Instance["TXT_01022"];
        taskText.text = (string)Singleton<TextManager>.Instance["TXT_00788"];
        cupTipText.text = (string)Singleton<TextManager>.Instance["TXT_00957"];
        carrerTipText.text = (string)Singleton<TextManager>.Instance["TXT_00957"];
        leagueRewardText.text = (string)Singleton<TextManager>.Instance["TXT_00684"];
        prizeWheelText.text = (string)Singleton<TextManager>.Instance["TXT_00981"];
        cupButtonName1.text = (string)Singleton<TextManager>.Instance["TXT_00982"];
        cupButtonName2.text = (string)Singleton<TextManager>.Instance["TXT_00982"];
        careerButtonName1.text = (string)Singleton<TextManager>.Instance["TXT_00983"];
        careerButtonName2.text = (string)Singleton<TextManager>.Instance["TXT_00983"];
        cartasInfoText.text = (string)Singleton<TextManager>.Instance["TXT_00689"];
    }
    /// <summary>
    /// watchVideoButton is null until Init has run, so the first enable does nothing. Later enables
    /// hide the ad button and re-evaluate it after 4 seconds.
    /// </summary>
    void OnEnable() {
        if (watchVideoButton != null) {
            watchVideoButton.gameObject.SetActive(false);
            StartCoroutine(RefreshVideoButton(4f));
        }
    }
    /// <summary>
    /// Runs on every entry to the view. paras[0] may carry a ChallengeCanceledMsg, a
    /// ChallengeFailMsg or a marker string that picks the alerts and camera handling below.
    /// </summary>
    public override void Intial(params object[] paras) {
        base.Intial();
        // Must come first: the widget fields used from here on are assigned by Init.
        Init();
        // Restores button and tip states that a timer cancelled in OnLeave may have left locked or
        // frozen.
        headImageButton.enabled = true;
        cartasButton.enabled = true;
        careerButton.interactable = true;
        careerButton.GetComponent<ButtonAnimation>().enabled = true;
        carrerTipText.GetComponent<Animator>().speed = 0;
        cupButton.interactable = true;
        cupButton.GetComponent<ButtonAnimation>().enabled = true;
        cupTipText.GetComponent<Animator>().speed = 0;
        // Destroys gift clones left by a cartas preview whose fade never finished.
        giftList.ForEach(g => {
            if (g != null) {
                Destroy(g);
            }
        });
        giftList.Clear();
        cartasInfoText.transform.parent.gameObject.SetActive(false);
        activitiesText.text = (string)Singleton<TextManager>.Instance["TXT_00911"];
        watchVideoButton.gameObject.SetActive(false);
        StartCoroutine(RefreshVideoButton(4f));
        uint costumeRemainTime = 0;
        EquipManager.CostumeState costumeState = EquipManager.Instance.GetCostumeState(ref costumeRemainTime);
        // Opens the costume expiry window once per tiped flag when GetCostumeState returns any
        // value other than the enum's default.
        if (!CostumePassDueTipPanel.tiped && costumeState != default(EquipManager.CostumeState)) {
            Singleton<ViewManager>.Instance.OpenWindow("Equipment/CosutmePassDueTipWindow", false);
        }
        // Fills HeadIconList only once. The random start row lets the 25 names come from any run
        // of 25 rows that avoids row 0.
        if (Singleton<DataCenter>.Instance.HeadIconList.Count == 0) {
            headIconData = ReadExcel.GameReadExcel(headIconPath);
            int rowCount = headIconData.Tables[0].Rows.Count;
            // Range(1, rowCount - 25) excludes its upper bound. With 100 rows, startRow is 1 to 74
            // and the last row read is at most 98.
            int startRow = UnityEngine.Random.Range(1, rowCount - 25);
            for (int i = startRow; i < 25 + startRow; i++) {
                string iconName = headIconData.Tables[0].Rows[i][1].ToString();
                Singleton<DataCenter>.Instance.HeadIconList.Add(iconName);
                Singleton<SpritePool>.Instance.SetHeadIcon(null, iconName, null);
            }
        }
        activitiesText.text = (string)Singleton<TextManager>.Instance["TXT_00911"];
        Tool.ReleaseAllblurTexture();
        // Resets both models to fully opaque, undoing any transparency the slider applied.
        myPlayer.SetTransparent(1f);
        oppPlayer.SetTransparent(1f);
        tophy.gameObject.SetActive(true);
        letterIcon.gameObject.SetActive(false);
        RefreshPlayerBaseInfo();
        // The weekly league result opens only when no guide is active, and its flag is cleared so
        // it shows once.
        if (Singleton<DataCenter>.Instance.isRecieveLeagueSettled && !isGUid) {
            Singleton<ViewManager>.Instance.OpenWindow("WeekLeagueResult/Win_WeekLeagueResultView1", false);
            Singleton<DataCenter>.Instance.isRecieveLeagueSettled = false;
        }
        SkillTip();
        // Equipment news counts only from MaxStaNum 2, but new costume parts, jerseys or BA light
        // the tip at any level, because && binds tighter than ||.
        equipTipImage.gameObject.SetActive((Singleton<DataCenter>.Instance.MaxStaNum >= 2 &&
            Tips.Instance.HaveNewEquip()) || Tips.Instance.HaveNewCostumePart() || Tips.Instance.HaveNewJersey() || Tips.Instance.HaveNewBA());
        // Stadium data is requested only on the main view. The reply arrives as OpLoadstadiums and
        // drives stadium upgrades and unlocks.
        if (Singleton<ViewManager>.Instance.CurrentViewID == "Main/MainView") {
            LoadStadiumsMsg loadStadiumsMsg = new LoadStadiumsMsg();
            Singleton<Game>.Instance.SendExternalMsg(loadStadiumsMsg);
        }
        if (Singleton<DataCenter>.Instance.myClubDataMsg != null) {
            ClubIconFun();
        } else {
            clubName.gameObject.SetActive(false);
        }
        // The club name is hidden on the stadium view, even after ClubIconFun showed it just
        // above.
        if (Singleton<ViewManager>.Instance.CurrentViewID == "GameCore/StadiumsView") {
            clubName.gameObject.SetActive(false);
        }
        Singleton<Game>.Instance.ClearRoundResult();
        Singleton<ViewManager>.Instance.CloseWidget("ScoreBoard");
        Transform arrows = ball.transform.Find("Arrows");
        if (arrows != null) {
            arrows.gameObject.SetActive(false);
        }
        LeagueGroupMsg leagueGroupMsg = new LeagueGroupMsg();
        Singleton<Game>.Instance.SendExternalMsg(leagueGroupMsg);
        // Fetched before the UI camera is opened, because the disconnect cases below reset this
        // camera's animator.
        UnityEngine.Camera backCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
        CameraManager.Instance.OpenCamera(CameraManager.CameraType.UICamera);
        if (paras.Length > 0 && paras[0] is ChallengeCanceledMsg) {
            ChallengeCanceledMsg canceledMsg = paras[0] as ChallengeCanceledMsg;
            if (canceledMsg.IsOppOffline) {
                MessageBox.ShowAlertBox((string)Singleton<TextManager>.Instance["TXT_00038"], (string)Singleton<TextManager>.Instance["TXT_00037"], true, null);
            }
        }
        if (paras.Length > 0 && paras[0] is ChallengeFailMsg) {
            MessageBox.ShowAlertBox((string)Singleton<TextManager>.Instance["TXT_00285"], (string)Singleton<TextManager>.Instance["TXT_00037"], true, null);
        }
        // After an opponent cancel or disconnect, time scale goes back to 1 and the back camera
        // returns to its Default state before the alert shows.
        if (paras.Length > 0 && paras[0] is string && paras[0].ToString().Equals("OppCancelGame")) {
            Time.timeScale = 1f;
            backCamera.GetComponent<Animator>().Play("Default");
            MessageBox.ShowAlertBox((string)Singleton<TextManager>.Instance["TXT_00038"], (string)Singleton<TextManager>.Instance["TXT_00037"], true, null);
        }
        if (paras.Length > 0 && paras[0] is string && paras[0].ToString().Equals("OpOppDisconnected")) {
            Time.timeScale = 1f;
            backCamera.GetComponent<Animator>().Play("Default");
            MessageBox.ShowAlertBox((string)Singleton<TextManager>.Instance["TXT_00038"], (string)Singleton<TextManager>.Instance["TXT_00037"], true, null);
        }
        if (paras.Length > 0 && paras[0] is string && paras[0].ToString().Equals("Disconnect")) {
            backCamera.GetComponent<Animator>().Play("Default");
        }
        Singleton<ViewManager>.Instance.CloseWidget("GW_Emotion");
        Singleton<ProfilerManager>.Instance.RequestMyPlayerData(new PLAYER_DATA[] { PLAYER_DATA.PpDiamond, PLAYER_DATA.PpCoin, PLAYER_DATA.PpFans });
        // The player is put on the challenge dummy with its rotation, and the opponent becomes a
        // keeper placed on the goalkeeper dummy.
        Transform challengeDummy = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.ChallengePlayer, null);
        myPlayer.SetPosition(CoordinateSysExt.GetPosition(challengeDummy));
        myPlayer.GetModel().transform.rotation = challengeDummy.rotation;
        oppPlayer.IsKeeper = true;
        oppPlayer.DummyType = Dummys.DummyType.DummyGK;
        oppPlayer.ResetPosAndRotation();
        oppPlayer.ResetModel();
        Singleton<Game>.Instance.AleradyEnterGame = true;
        Singleton<SoundsManger>.Instance.Play(SoundID.Bg_Menu1, true, true);
        // Any paras value other than the string "Back3DCamera" switches the camera to
        // Back3DCamera.
        if (paras.Length <= 0 || !(paras[0] is string) || (string)paras[0] != "Back3DCamera") {
            CameraManager.Instance.SwitchCamera(new CameraManager.CameraType[] { CameraManager.CameraType.Back3DCamera });
        }
        CountryInfo.Instance().SetNationImage(nationImage, Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation);
        coinCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount);
        diamondCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond);
        skillButton.onClick.RemoveListener(SkillButton);
        skillButton.onClick.AddListener(SkillButton);
        Color lockColor = new Color(0.49019608f, 0.49411765f, 0.49411765f, 1f);
        // Below MaxStaNum 2 the equip button is greyed, shows its lock and only opens the tip box.
        // From 2 it opens the equipment view. Both handlers are removed first, so exactly one
        // stays attached.
        if (Singleton<DataCenter>.Instance.MaxStaNum < 2) {
            equipButton.transform.GetComponent<Image>().color = lockColor;
            CoordinateSysExt.FindChildRecursive(equipButton.transform, "LockImage").gameObject.SetActive(true);
            equipButton.onClick.RemoveListener(EquipButton1);
            equipButton.onClick.RemoveListener(EquipButton2);
            equipButton.onClick.AddListener(EquipButton1);
        } else {
            equipButton.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            CoordinateSysExt.FindChildRecursive(equipButton.transform, "LockImage").gameObject.SetActive(false);
            equipButton.onClick.RemoveListener(EquipButton2);
            equipButton.onClick.RemoveListener(EquipButton1);
            equipButton.onClick.AddListener(EquipButton2);
        }
        // StoreButton is assigned only when this child exists. SetTaskGuidType, FingerStoreFun and
        // the OpLoadstadiums unlock all read the field.
        Transform storeButtonTransform = CoordinateSysExt.FindChildRecursive(transform, "VC_StoreButton");
        if (storeButtonTransform != null) {
            StoreButton = storeButtonTransform.GetComponent<Button>();
            if (Singleton<DataCenter>.Instance.MaxStaNum < 2) {
                StoreButton.transform.GetComponent<Image>().color = lockColor;
                CoordinateSysExt.FindChildRecursive(StoreButton.transform, "LockImage").gameObject.SetActive(true);
                StoreButton.onClick.RemoveListener(StoreButton1);
                StoreButton.onClick.RemoveListener(OnStoreButton);
                StoreButton.onClick.AddListener(StoreButton1);
            } else {
                StoreButton.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                CoordinateSysExt.FindChildRecursive(StoreButton.transform, "LockImage").gameObject.SetActive(false);
                StoreButton.onClick.RemoveListener(OnStoreButton);
                StoreButton.onClick.RemoveListener(StoreButton1);
                StoreButton.onClick.AddListener(OnStoreButton);
            }
        }
        // The club entry unlocks one step later than equip and store, at MaxStaNum 3.
        if (Singleton<DataCenter>.Instance.MaxStaNum < 3) {
            clubButton.transform.GetComponent<Image>().color = lockColor;
            CoordinateSysExt.FindChildRecursive(clubButton.transform, "LockImage").gameObject.SetActive(true);
            clubButton.onClick.RemoveListener(ClubButton);
            clubButton.onClick.RemoveListener(ClubFun);
            clubButton.onClick.AddListener(ClubButton);
        } else {
            clubButton.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            CoordinateSysExt.FindChildRecursive(clubButton.transform, "LockImage").gameObject.SetActive(false);
            clubButton.onClick.RemoveListener(ClubFun);
            clubButton.onClick.RemoveListener(ClubButton);
            clubButton.onClick.AddListener(ClubFun);
        }
        // A pending join request always lights the club tip. A settings change lights it only for
        // members whose position is not Cdr.
        if (Singleton<DataCenter>.Instance.isShowApplyRedTip) {
            clubNotificationTip.gameObject.SetActive(true);
        } else if (Singleton<DataCenter>.Instance.isShowChangeSettingRedTip) {
            if (Singleton<DataCenter>.Instance.myPlayerProperty != ClubJobPos.Cdr) {
                clubNotificationTip.gameObject.SetActive(true);
            } else {
                clubNotificationTip.gameObject.SetActive(false);
            }
        } else {
            clubNotificationTip.gameObject.SetActive(false);
        }
        // The store red dot shows the count of pending chests and hides at zero.
        ChestCountText = CoordinateSysExt.FindChildRecursive(StoreRedTip.transform, "ChestCountText").GetComponent<Text>();
        if (ChestManager.Instance.RedTipChest > 0) {
            StoreRedTip.gameObject.SetActive(true);
            ChestCountText.text = ChestManager.Instance.RedTipChest.ToString();
        } else {
            StoreRedTip.gameObject.SetActive(false);
        }
        // The plus buttons next to coins and diamonds appear only on the main view.
        if (Singleton<ViewManager>.Instance.CurrentViewID == "Main/MainView") {
            plusCoinBtn.gameObject.SetActive(true);
            plusDiamonBtn.gameObject.SetActive(true);
        } else {
            plusCoinBtn.gameObject.SetActive(false);
            plusDiamonBtn.gameObject.SetActive(false);
        }
        // Restores the chat preview for whichever channel was last chosen.
        if (ChatManager.Instance.MainChatType == ChatType.World) {
            ShowWorldChatText();
        } else {
            ShowClubChatText();
        }
        Transform helpShiftTransform = CoordinateSysExt.FindChildRecursive(transform, "BtnHelpShift");
        if (helpShiftTransform) {
            Button helpShiftButton = helpShiftTransform.GetComponent<Button>();
            helpShiftButton.onClick.AddListener(ShowHelpShift);
        }
        // Updates the fan-letter progress, then, unless the config skips cartas guides, runs the
        // prompt that matches the stored guide level. Each case closes open windows and marks a
        // guide as running.
        if (Singleton<DataCenter>.Instance.isHaveLetterFromFans) {
            HandleLetterFromFans();
            if (!GameConfigurations.Instance.GetMyConfig<bool>("SkipCartasGuid")) {
                switch (Archive.GetGuidLevel()) {
                    case GuidLevel.MatchGuide:
                        // TXT_00620 holds several lines. Each line is formatted with the player's
                        // nickname, one array slot per line.
                        int lineCount = Singleton<TextManager>.Instance["TXT_00620"].Text.Length;
                        string[] lines = new string[lineCount];
                        for (int i = 0; i < lineCount; i++) {
                            lines[i] = string.Format(Singleton<TextManager>.Instance["TXT_00620"][i], Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname);
                        }
                        Singleton<ViewManager>.Instance.GetAllView();
                        Singleton<ViewManager>.Instance.CloseAllWindow();
                        // After the prompt the game type becomes the tutorial type, Loading is set
                        // for 1 second, and then the tutorial match starts through NewPlayeGuid.
                        PromptBox.Show(string.Empty, lines, () => {
                            Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_GUID;
                            Loading = true;
                            Timer guidTimer = Timer.Register(1f, () => {
                                Loading = false;
                                NewPlayeGuid();
                            });
                            timerList.Add(guidTimer);
                        });
                        isGUid = true;
                        break;
                    case GuidLevel.RecieveCartasSkill:
                        Singleton<ViewManager>.Instance.CloseAllWindow();
                        isGUid = true;
                        // After this prompt, FingerPowverFun points at the skill button and
                        // advances the guide to SelectSkill.
                        PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00621"], FingerPowverFun);
                        break;
                    case GuidLevel.ShowCartas:
                        Singleton<ViewManager>.Instance.CloseAllWindow();
                        isGUid = true;
                        // After this prompt, ShowCartasFun points at the cartas button and
                        // advances the guide to RecieveCartasSkill.
                        PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00632"], ShowCartasFun);
                        break;
                    case GuidLevel.FirsMatch:
                        Singleton<ViewManager>.Instance.CloseAllWindow();
                        isGUid = true;
                        PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00996"], () => {
                            // The first-match finger's callback records the FirstMatch event only
                            // when Win_FAQ.isFAQ is false.
                            FingerGuid.Show(matchButton.GetComponent<RectTransform>(), () => {
                                if (!Win_FAQ.isFAQ) {
                                    Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.FirstMatch);
                                    Debug.Log("第一赛场触发");
                                }
                            }, FingerGuid.MyDirection.up);
                        });
                        break;
                }
            }
        }
        // These guide steps run whether or not a fan letter is pending, as long as cartas guides
        // are not skipped by config.
        if (!GameConfigurations.Instance.GetMyConfig<bool>("SkipCartasGuid")) {
            switch (Archive.GetGuidLevel()) {
                // All three league guide levels stop the beginner tutorial and show the same
                // prompt, which then points at the ranking button.
                case GuidLevel.FirstEnterLeague:
                case GuidLevel.ShowLeagueGuid:
                case GuidLevel.ShowLeagueGroupGuid:
                    isGUid = true;
                    Singleton<Game>.Instance.StopBeginerTutorial();
                    PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00672"], ShowRankingFun);
                    break;
                case GuidLevel.UseSkill:
                    StartCoroutine(ShowUseSkillGuide());
                    break;
                case GuidLevel.WearEquipment:
                    isGUid = true;
                    StartCoroutine(ShowWearEquipmentGuide());
                    Singleton<ViewManager>.Instance.CloseAllWindow();
                    break;
                // Reaching WearEquipmentOver marks the equipment guide done and moves straight on
                // to ClubGuid.
                case GuidLevel.WearEquipmentOver:
                    isGUid = true;
                    Archive.SetEquipGuideOver();
                    Archive.SetGuidLevel(GuidLevel.ClubGuid);
                    break;
                case GuidLevel.ClubGuid:
                    // The club finger shows only at exactly MaxStaNum 3.
                    if (Singleton<DataCenter>.Instance.MaxStaNum == 3) {
                        FingerGuid.Show(clubButton.GetComponent<RectTransform>(), null, FingerGuid.MyDirection.up);
                    }
                    break;
            }
        }
        // The daily login reward waits until no guide is running, then clears its flag so it opens
        // once.
        if (Singleton<DataCenter>.Instance.isShowLoginReward && !isGUid) {
            Singleton<ViewManager>.Instance.OpenWindow("DailyLogin/Win_DailyLogin", false);
            Singleton<DataCenter>.Instance.isShowLoginReward = false;
        }
        // Coming back from a match reward or the stadium view plays a return animation. Otherwise
        // an idle clip matching the stored gender plays.
        if (Singleton<ViewManager>.Instance.PreViewId == "GameReward/GameRewardView" || Singleton<ViewManager>.Instance.PreViewId == "GameCore/StadiumsView") {
            PlayTacklingAni();
        } else if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Gender == "male") {
            myPlayer.SetAnimationClip(AnimationId.IdelMale1, true, -1, null, true);
        } else {
            myPlayer.SetAnimationClip(AnimationId.IdelFemal1, true, -1, null, true);
        }
        // Parsed as (not from PlayerShowView) or (paras[0] is "ResetCamera"). Either way the ball
        // is reset and parked at z -9999.
        if (Singleton<ViewManager>.Instance.PreViewId != "Equipment/PlayerShowView" || paras.Length > 0 && paras[0] is string && (string)paras[0] == "ResetCamera") {
            ball.ResetBallState();
            ball.SetPosition(new Vector3(0, 0, -9999));
        } else if (Singleton<ViewManager>.Instance.PreViewId == "Equipment/PlayerShowView") {
            Player player = Player.GetMyPlayer();
            player.SetAnimationClip(AnimationId.BallKickOut, true, 0.9f, PlayKickOutAni, true);
        }
        CheckAccountBinding();
    }
    /// <summary>
    /// Sets up a shooting-mode tutorial match against a grade 1 robot: a fresh opponent profile,
    /// the guide opponent model, both ability sets recalculated, then the scoreboard and court
    /// preview.
    /// </summary>
    private void NewPlayeGuid() {
        Singleton<Game>.Instance.GameMode = E_GAME_MODE.EGM_SHOOTING;
        Singleton<Game>.Instance.GameType = GAME_TYPE.GAME_GUID;
        Singleton<DataCenter>.Instance.OppPlayerMsg = new LoadProfileMsg();
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData = new PlayerData();
        Player.GetOppPlayer().Profile = Singleton<DataCenter>.Instance.OppPlayerMsg;
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.IsRobot = true;
        Player.GetOppPlayer().ChangeModel(EntityGenerator.Instance.GuideOppPlayer(), false);
        HeadSculpture.Instance.CaptureMyPlayerHead();
        myPlayer.RecalBaseAbilities();
        oppPlayer.RecalBaseAbilities();
        Singleton<DataCenter>.Instance.OppPlayerMsg.BasicData.RobotGrade = 1;
        Singleton<ViewManager>.Instance.ShowWidget("ScoreBoard");
        Singleton<ViewManager>.Instance.SwitchView("GameCore/CourtPreview");
    }
    /// <summary>
    /// With no Google, Facebook or Game Center id on the profile but a local Google id present,
    /// asks the server which player owns that Google id. The reply goes to SwitchAccountWindow.
    /// </summary>
    private void CheckAccountBinding() {
        if (string.IsNullOrEmpty(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.GooglegamesId) &&
            Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.FacebookId == 0 &&
            string.IsNullOrEmpty(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.GamecenterId) &&
            !string.IsNullOrEmpty(GoogleGameLogin.Instance.id)) {
            GetGoogleAccountInfo msg = new GetGoogleAccountInfo();
            msg.Googlegamesid = GoogleGameLogin.Instance.id;
            Singleton<Game>.Instance.SendExternalMsg(msg);
        }
    }
    private void RefreshPlayerBaseInfo() {
        playerName.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname;
        CountryInfo.Instance().SetNationImage(nationImage, Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation);
    }
    /// <summary>
    /// Plays a contact-point particle at twice scale on the match button and destroys it after 2
    /// seconds. The locked club, store and equip handlers call this.
    /// </summary>
    private void ShowGuangQuan() {
        GameObject prefab = ResourceManager.Instance.Load<GameObject>("Effects/ContactPoint3");
        GameObject particle = GameObject.Instantiate(prefab);
        particle.transform.SetParent(matchButton.transform);
        particle.transform.localScale = Vector3.one * 2f;
        particle.transform.localPosition = Vector3.zero;
        particle.GetComponent<ParticleSystem>().Play();
        timerList.Add(Timer.Register(2f, () => {
            Destroy(particle.gameObject);
        }));
    }
    /// <summary>
    /// Cancels the tackle animation timer and every timer in timerList, and detaches the ball and
    /// parks it at z -9999, so no callback moves models after the view is left.
    /// </summary>
    public override void OnLeave() {
        base.OnLeave();
        if (playerAniTimer != null) {
            Timer.Cancel(playerAniTimer);
        }
        ball.transform.SetParent(null);
        ball.SetPosition(new Vector3(0, 0, -9999));
        timerList.ForEach(t => {
            if (t != null) {
                t.Cancel();
            }
        });
    }
    /// <summary>
    /// Handler while the club entry is locked: flash plus the tip box with argument "3".
    /// </summary>
    void ClubButton() {
        ShowGuangQuan();
        Singleton<ViewManager>.Instance.OpenWindow("Main/Win_TipBox", true, "3");
    }
    /// <summary>
    /// Does nothing until EquipManager has finished initialising. Otherwise it announces the
    /// equipment view, then switches to it.
    /// </summary>
    static void EquipButton2() {
        if (EquipManager.inited) {
            ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgOpenEquipView);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
            Singleton<ViewManager>.Instance.SwitchView("Equipment/PlayerShowView");
        }
    }
    /// <summary>
    /// Handler while the store is locked: flash plus the tip box with argument "2". EquipButton1 is
    /// the same for the locked equip entry.
    /// </summary>
    void StoreButton1() {
        ShowGuangQuan();
        Singleton<ViewManager>.Instance.OpenWindow("Main/Win_TipBox", true, "2");
    }
    private void EquipButton1() {
        ShowGuangQuan();
        Singleton<ViewManager>.Instance.OpenWindow("Main/Win_TipBox", true, "2");
    }
    private void SkillButton() {     
        Singleton<ViewManager>.Instance.SwitchView("Skill/SkillView");
    }

    /// <summary>
    /// The block window opens for one frame and is then closed before the finger shows. Because a
    /// coroutine runs up to its first yield at once, it opens before Intial's CloseAllWindow call.
    /// </summary>
    IEnumerator ShowWearEquipmentGuide() {
        Singleton<ViewManager>.Instance.OpenWindow("EmptyBlockWindow", false);
        yield return null;
        Singleton<ViewManager>.Instance.CloseWindow("EmptyBlockWindow");
        FingerGuid.Show(equipButton.transform as RectTransform, null, FingerGuid.MyDirection.up);
        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.EquippedFootballGuid);
    }

    /// <summary>
    /// Shows the use-skill prompt only once. The archive flag is set one frame after the prompt,
    /// and the prompt's callback is empty.
    /// </summary>
    IEnumerator ShowUseSkillGuide() {
        if (Archive.GetMainViewUseSkillOver()) {
            yield break;
        }
        PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00625"], delegate {
        });
        yield return null;
        Archive.SetMainViewUseSkillOver();
    }

    /// <summary>
    /// The finger's callback advances the stored guide to ShowLeagueGuid.
    /// </summary>
    private void ShowRankingFun() {
        FingerGuid.Show(rankingButton.GetComponent<RectTransform>(), () => { Archive.SetGuidLevel(GuidLevel.ShowLeagueGuid); }, FingerGuid.MyDirection.up);
    }
    /// <summary>
    /// The finger's callback advances the stored guide to RecieveCartasSkill.
    /// </summary>
    private void ShowCartasFun() {
        FingerGuid.Show(cartasButton.GetComponent<RectTransform>(), () => { Archive.SetGuidLevel(GuidLevel.RecieveCartasSkill); }, FingerGuid.MyDirection.down);
    }
    /// <summary>
    /// Does nothing until SkillManager is initialised; MsgSkillInited calls it again later. A new
    /// skill shows the localised tip. Otherwise the first opened groove that lacks a keep or shoot
    /// skill shows "!".
    /// </summary>
    private void SkillTip() {
        if (!Singleton<SkillManager>.Instance.inited) {
            return;
        }
        Tips.Instance.CheckStadiumChange();
        if (Tips.Instance.HaveNewSkill()) {
            skillTipImage.gameObject.SetActive(true);
            skillTipText1.text = (string)Singleton<TextManager>.Instance["TXT_00635"];
            return;
        }
        SkillGroove[] grooves = Singleton<SkillManager>.Instance.GetGrooves();
        for (int i = 0; i < grooves.Length; i++) {
            if (grooves[i] == null) {
                continue;
            }
            if (grooves[i].GrooveState == Pk2Proto.GrooveState.Opened) {
                if (grooves[i].KeepSkillId == 0 || grooves[i].ShootSkillId == 0) {
                    skillTipImage.gameObject.SetActive(true);
                    skillTipText1.text = "!";
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Finds every type in the running assembly that implements IMessage and builds C# source text:
    /// a list of typeof registrations, then for each type an id lookup and a parser entry guarded
    /// by id != -1. The text goes to 1.txt in the working directory and to the log.
    /// </summary>
    public void GenerateMessgeMetaData() {
        var allIMessageType = Assembly.GetExecutingAssembly().GetTypes().Where(t => t.GetInterfaces().Contains(typeof(IMessage))).ToList();
        var sb = new StringBuilder();
        sb.AppendLine("private void GenerateMetaData()");
        sb.AppendLine("{");
        foreach (var tmp in allIMessageType) {
            string tmpString = (tmp).ToString();
            // Type.ToString writes nested types as Outer+Inner. Replacing '+' with '.' turns that
            // into C# syntax.
            tmpString = tmpString.Replace("+", ".");
            sb.AppendLine("allIMessageType.Add(typeof(" + tmpString + "));");
        }
        int index = 0;
        foreach (var tmp in allIMessageType) {
            string tmpString = (tmp).ToString();
            tmpString = tmpString.Replace("+", ".");
            sb.AppendLine("var id" + index + "  =  GetMessageCode(typeof(" + (tmp) + "));");
            sb.AppendLine(" if (id" + index + " != -1)");
            sb.AppendLine("{");
            sb.AppendLine("cachedMessageParsers.Add(id" + index + " ," + tmpString + ".Parser);");
            sb.AppendLine("}");
            index++;
        }
        sb.AppendLine("}");
        File.WriteAllText("1.txt", (sb).ToString());
        Debug.Log((sb).ToString());
    }

    private void ShowHelpShift() {
        Singleton<ViewManager>.Instance.OpenWindow("HelpShift/Win_HelpShiftMenu");
    }
    /// <summary>
    /// Switches the preview to club mode and shows the last club message: a system message, a club
    /// chat line, or an invite-fight notice. Each is cut by StripLengthWithSuffix to a limit of 550
    /// measured against NewMessageText.
    /// </summary>
    private void ShowClubChatText() {
        ChatManager.Instance.MainChatType = ChatType.Club;
        ChatClubButton.gameObject.SetActive(true);
        NewMessageText.text = string.Empty;
        Pk2Proto.IHaveSendTime msg = ChatManager.Instance.LastClubMsg;
        if (msg != null) {
            if (msg is Pk2Proto.ClubChatSysMsg) {
                Pk2Proto.ClubChatSysMsg clubchat = msg as Pk2Proto.ClubChatSysMsg;
                NewMessageText.text = NewMessageText.text = (StringHelper.StripLengthWithSuffix(ChatManager.Instance.getClubSysMessage(clubchat), 550, NewMessageText));
            }
            if (msg is Pk2Proto.ClubChatMsg) {
                Pk2Proto.ClubChatMsg clubChat = msg as Pk2Proto.ClubChatMsg;
                NewMessageText.text = NewMessageText.text = (StringHelper.StripLengthWithSuffix(clubChat.ClubName + " : " + clubChat.MessageContent, 550, NewMessageText));
            }
            if (msg is Pk2Proto.InviteFightMsg) {
                Pk2Proto.InviteFightMsg clubChat = msg as Pk2Proto.InviteFightMsg;
                // A fight that ended normally shows winner and loser with scores. Any other phase
                // shows the inviter's name with the invite text.
                if (clubChat.InviteFightGameState.FightPhase == Pk2Proto.InviteFightPhase.NormalExit) {
                    string winName = string.Empty;
                    string lostName = string.Empty;
                    string winScore = string.Empty;
                    string lostScore = string.Empty;
                    // Ties go to the else branch, so at 3–3 the responder is listed as the winner.
                    if (clubChat.InviteFightGameState.InviterScore > clubChat.InviteFightGameState.ResponserScore) {
                        winName = clubChat.InviterName;
                        lostName = clubChat.ResponerName;
                        winScore = clubChat.InviteFightGameState.InviterScore.ToString();
                        lostScore = clubChat.InviteFightGameState.ResponserScore.ToString();
                    } else {
                        winName = clubChat.ResponerName;
                        lostName = clubChat.InviterName;
                        winScore = clubChat.InviteFightGameState.ResponserScore.ToString();
                        lostScore = clubChat.InviteFightGameState.InviterScore.ToString();
                    }
                    string fightString = string.Format(Singleton<TextManager>.Instance["TXT_00527"], winName, lostName, winScore, lostScore);
                    NewMessageText.text = NewMessageText.text = (StringHelper.StripLengthWithSuffix(fightString, 550, NewMessageText));
                } else {
                    string fightText = clubChat.InviterName + ":" + (string)Singleton<TextManager>.Instance["TXT_00512"];
                    NewMessageText.text = NewMessageText.text = (StringHelper.StripLengthWithSuffix(fightText, 550, NewMessageText));
                }
            }
        }
        // The world button is hidden while the club button stays visible, which keeps the toggle
        // showing the other channel's button.
        ChatWorldButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// World-mode twin of ShowClubChatText: plain chat messages show as name and text, invite-fight
    /// messages the same way as in club mode.
    /// </summary>
    private void ShowWorldChatText() {
        ChatManager.Instance.MainChatType = ChatType.World;
        ChatWorldButton.gameObject.SetActive(true);
        NewMessageText.text = string.Empty;
        Pk2Proto.IHaveSendTime msg = ChatManager.Instance.LastWorldMsg;
        if (msg != null) {
            if (msg is Pk2Proto.ChatMsg) {
                Pk2Proto.ChatMsg worldChat = msg as Pk2Proto.ChatMsg;
                NewMessageText.text = NewMessageText.text = (StringHelper.StripLengthWithSuffix(worldChat.Name + " : " + worldChat.MessageContent, 550, NewMessageText));
            }
            if (msg is Pk2Proto.InviteFightMsg) {
                Pk2Proto.InviteFightMsg clubChat = msg as Pk2Proto.InviteFightMsg;
                if (clubChat.InviteFightGameState.FightPhase == Pk2Proto.InviteFightPhase.NormalExit) {
                    string winName = string.Empty;
                    string lostName = string.Empty;
                    string winScore = string.Empty;
                    string lostScore = string.Empty;
                    if (clubChat.InviteFightGameState.InviterScore > clubChat.InviteFightGameState.ResponserScore) {
                        winName = clubChat.InviterName;
                        lostName = clubChat.ResponerName;
                        winScore = clubChat.InviteFightGameState.InviterScore.ToString();
                        lostScore = clubChat.InviteFightGameState.ResponserScore.ToString();
                    } else {
                        winName = clubChat.ResponerName;
                        lostName = clubChat.InviterName;
                        winScore = clubChat.InviteFightGameState.ResponserScore.ToString();
                        lostScore = clubChat.InviteFightGameState.InviterScore.ToString();
                    }
                    string fightString = string.Format(Singleton<TextManager>.Instance["TXT_00527"], winName, lostName, winScore, lostScore);
                    NewMessageText.text = NewMessageText.text = (StringHelper.StripLengthWithSuffix(fightString, 550, NewMessageText));
                } else {
                    string fightText = clubChat.InviterName + ":" + (string)Singleton<TextManager>.Instance["TXT_00512"];
                    NewMessageText.text = NewMessageText.text = (StringHelper.StripLengthWithSuffix(fightText, 550, NewMessageText));
                }
            }
        }
        ChatClubButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// The slider value is passed straight through as the player model's transparency.
    /// </summary>
    void OnSliderValChanged(float arg0) {
        myPlayer.SetTransparent(arg0);
    }
    void GoToEmailView() {
        Singleton<ViewManager>.Instance.SwitchView("Email/EmailView");
    }
    /// <summary>
    /// Called on both gaining and losing focus, it redraws the chat preview for the current
    /// channel.
    /// </summary>
    void OnApplicationFocus(bool focus) {
        if (ChatManager.Instance.MainChatType == ChatType.World) {
            ShowWorldChatText();
        } else {
            ShowClubChatText();
        }
    }
    /// <summary>
    /// Announces the ranking view to other listeners before switching, and clears isShowLeague.
    /// </summary>
    void OnRankingButtonClick() {
        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgOpenRankingView);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        Singleton<DataCenter>.Instance.isShowLeague = false;
        Singleton<ViewManager>.Instance.SwitchView("League/RankingView1");
    }
    /// <summary>
    /// Switches to the stadium view first, then announces the match view.
    /// </summary>
    void OnMatchButton() {
        Singleton<ViewManager>.Instance.SwitchView("GameCore/StadiumsView", new object[] { "stadium" });
        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgOpenMatchView);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
    }
    /// <summary>
    /// With chests waiting, clears the red dot and opens the store on the chest tab. Otherwise it
    /// opens the store on its default tab.
    /// </summary>
    void OnStoreButton() {
        if (ChestManager.Instance.RedTipChest > 0) {
            StoreRedTip.gameObject.SetActive(false);
            Singleton<ViewManager>.Instance.SwitchView("Store/NewStoreView", new object[] { StorePart.ChestStore });
        } else {
            Singleton<ViewManager>.Instance.SwitchView("Store/NewStoreView");
        }
    }

    /// <summary>
    /// Records the end of the equipment tutorial, then after the prompt attaches a click-hint
    /// effect to the match button for 3 seconds.
    /// </summary>
    public void ReturnMainGuide() {
        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.EquipmentTutorialOver);
        PromptBox.Show(Singleton<TextManager>.Instance["TXT_00001"][0], Singleton<TextManager>.Instance["TXT_00144"], delegate {
            Effects.Instance.AttachParticle(EffectID.UIClickHint, matchButton.transform, true, 1.5f);
            timer = Timer.Register(3f, delegate {
                Effects.Instance.Stop(EffectID.UIClickHint);
                timer.Cancel();
            });
            timerList.Add(timer);
        });
    }

    /// <summary>
    /// While CurrentCartaslevelId is 0, shows the trophy and the fan progress toward the next
    /// cartas entry, and a click previews its rewards. Otherwise, on the main view only, shows the
    /// letter icon, a full glowing bar, and a click opens the letter.
    /// </summary>
    public void HandleLetterFromFans() {
        LetterFromFans letterFromFans = Singleton<DataCenter>.Instance.letterFromFans;
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CurrentCartaslevelId == 0) {
            tophy.gameObject.SetActive(true);
            letterIcon.gameObject.SetActive(false);
            // Progress is measured from the previous entry's NeedFans. With LastCartasLevelId 2,
            // NeedFans 100 and 300, and 200 fans: remain 100, totle 200, value 0.5.
            int i = (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.LastCartasLevelId;
            float remain, totle;
            if (i <= 0) {
                remain = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans;
                totle = letterFromFans.CartasDatas[i].NeedFans;
            } else {
                remain = (float)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans - (float)letterFromFans.CartasDatas[i - 1].NeedFans;
                // Clamped to 0, so an empty bar is shown rather than a negative value.
                if (remain < 0) {
                    remain = 0;
                }
                totle = (float)letterFromFans.CartasDatas[i].NeedFans - (float)letterFromFans.CartasDatas[i - 1].NeedFans;
            }
            fansSlider.value = remain / totle;
            CoordinateSysExt.FindChildRecursive(fansSlider.transform, "Fill").GetComponent<UIFlowLight>().Disable();
            cartasButton.onClick.RemoveAllListeners();
            cartasButton.onClick.AddListener(ShowNextCartasRewards);
        } else {
            if (Singleton<ViewManager>.Instance.CurrentViewID == "Main/MainView") {
                tophy.gameObject.SetActive(false);
                letterIcon.gameObject.SetActive(true);
                fansSlider.value = 1;
                CoordinateSysExt.FindChildRecursive(fansSlider.transform, "Fill").GetComponent<UIFlowLight>().Enable();
                cartasButton.onClick.RemoveAllListeners();
                cartasButton.onClick.AddListener(CartasFun);
            }
        }
    }

    /// <summary>
    /// Shows the fans still needed and the next entry's rewards in a bubble, then after 2 seconds
    /// fades everything to transparent over 0.5 seconds. The button stays disabled until the fade
    /// completes.
    /// </summary>
    private void ShowNextCartasRewards(){
        CartasGift.openCartasInfo = true;
        tipText = CoordinateSysExt.FindChildRecursive(transform, "TipText").GetComponent<Text>();
        int i = (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.LastCartasLevelId;
        // NeedFans of the next entry minus current fans. Example: 300 needed and 220 fans gives
        // 80.
        int nextLevelNeedFans = (int)(Singleton<DataCenter>.Instance.letterFromFans.CartasDatas[i].NeedFans - Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans);
        tipText.text = string.Format(Singleton<TextManager>.Instance["TXT_00949"], nextLevelNeedFans);
        letterGift = CoordinateSysExt.FindChildRecursive(transform, "LetterGift");
        letterGiftContent = CoordinateSysExt.FindChildRecursive(transform, "LetterGiftContent");
        RepeatedField<AttachAwardData> attackData = Singleton<DataCenter>.Instance.letterFromFans.CartasDatas[i].AttachAwardDatas;
        giftItemList.Clear();
        for (int j = 0; j < attackData.Count; j++) {
            VC_GiftItem vc_giftItem = new VC_GiftItem();
            vc_giftItem.id = (int)attackData[j].AttachAwardid;
            vc_giftItem.number = (int)attackData[j].AttachAwardNum;
            giftItemList.Add(vc_giftItem);
        }
        giftList.Clear();
        letterGift.gameObject.SetActive(true);
        for (int j = 0; j < giftItemList.Count; j++) {
            // Each reward gets a clone of the LetterGift template under LetterGiftContent. The
            // template itself is hidden again once cloning ends.
            GameObject gameObject = GameObject.Instantiate(letterGift.gameObject);
            gameObject.transform.SetParent(letterGiftContent);
            gameObject.transform.localScale = Vector3.one;
            CoordinateSysExt.ResetZ(gameObject.transform);
            gameObject.GetComponent<FansGift>().Intial();
            gameObject.GetComponent<FansGift>().SetCartasGiftInfo(giftItemList[j]);
            giftList.Add(gameObject);
        }
        letterGift.gameObject.SetActive(false);
        cartasButton.enabled = false;
        cor2 = cartasInfoText.color;
        cartasInfoText.transform.parent.gameObject.SetActive(true);
        // The 2-second delay is registered in timerList, so leaving the view before it fires stops
        // the fade.
        Timer timer = Timer.Register(2f, () => {
            cartasInfoImage.transform.parent.GetComponent<Image>().DOColor(cor1, 0.5f);
            cartasInfoImage.DOColor(cor1, 0.5f);
            tipText.DOColor(cor1, 0.5f);
            for (int j = 0; j < giftList.Count; j++) {
                giftList[j].GetComponentInChildren<Image>().DOColor(cor1, 0.5f);
                giftList[j].GetComponentInChildren<Text>().DOColor(cor1, 0.5f);
            }
            // When the text fade ends, the original colours are written back, the bubble is hidden
            // and the clones are destroyed, so the next preview starts from visible colours.
            cartasInfoText.DOColor(cor1, 0.5f).OnComplete(() => {
                cartasButton.enabled = true;
                tipText.color = cor2;
                cartasInfoImage.transform.parent.GetComponent<Image>().color = cor3;
                cartasInfoImage.color = cor3;
                cartasInfoText.color = cor2;
                cartasInfoText.transform.parent.gameObject.SetActive(false);

                for (int j = 0; j < giftList.Count; j++) {
                    Destroy(giftList[j]);
                }
            });
        });
        timerList.Add(timer);
    }
    /// <summary>
    /// Indexes CartasDatas by LastCartasLevelId. An index of 1 also records the second-letter
    /// event. An entry with no rewards only stops the bar's glow; otherwise the letter window
    /// opens.
    /// </summary>
    private void CartasFun() {

        int i = (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.LastCartasLevelId;
        if(i == 1) {
            Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.SecondLetterGet);
        }
        RepeatedField<AttachAwardData> giftInfo = Singleton<DataCenter>.Instance.letterFromFans.CartasDatas[i].AttachAwardDatas;
        if (giftInfo.Count == 0) {
            CoordinateSysExt.FindChildRecursive(fansSlider.transform, "Fill").GetComponent<UIFlowLight>().Disable();
            return;
        }
        CartasGift.openCartasInfo = false;
        Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_Cartas", false);
        
    }

    /// <summary>
    /// Maps guide types 1 to 8 to the match, store, skill, equip, cartas, league reward, chat and
    /// club buttons. Types 1, 5 and 6 point down and the rest up. Any other value passes a null
    /// target.
    /// </summary>
    public void SetTaskGuidType(int guidType) {
        Transform parent;
        FingerGuid.MyDirection myDirection = FingerGuid.MyDirection.up;
        switch (guidType) {
            case 1:
                myDirection = FingerGuid.MyDirection.down;
                parent = matchButton.transform;
                break;
            case 2:
                parent = StoreButton.transform;
                break;
            case 3:
                // At TaskGuidPart1, type 3 shows an extra finger on the skill button before the
                // general one below.
                if (Archive.GetGuidLevel() == GuidLevel.TaskGuidPart1) {
                    FingerGuid.Show(skillButton.GetComponent<RectTransform>(), null, FingerGuid.MyDirection.up);
                } 
                parent = skillButton.transform;
                break;
            case 4:
                parent = equipButton.transform;
                break;
            case 5:
                myDirection = FingerGuid.MyDirection.down;
                parent = cartasButton.transform;
                break;
            case 6:
                myDirection = FingerGuid.MyDirection.down;
                parent = leagueRewardButton.transform;
                break;
            case 7:
                parent = ChatButton.transform;
                break;
            case 8:
                parent = clubButton.transform;
                break;
            default:
                parent = null;
                break;
        }
        // The finger's last callback closes FingerGuid's input block.
        FingerGuid.Show(parent as RectTransform, null, myDirection, false, () => {
            FingerGuid.CloseBlock();
        });
    }

    /// <summary>
    /// Dispatches on the message opcode after the base class handles it. OpMyDetailedData returns
    /// early when the main view is not current.
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message) {
        base.ReciveMessage(message);

        switch (message.OpCode()) {
            // After an ad reward the ad button is refreshed at once, the counters are redrawn, and
            // the reward list opens in the receive-gifts window.
            case OPCODE_GAME.OpAdsReward:
                //刷新视频按钮
                StartCoroutine(RefreshVideoButton(0));
                coinCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount);
                diamondCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond);
                AdsReward reward = message as AdsReward;
                List<VC_GiftItem> giftList = new List<VC_GiftItem>();
                // RewardGlobalId and RewardCount are read as parallel lists with the same index.
                for (int i = 0; i < reward.RewardGlobalId.Count; i++) {
                    VC_GiftItem vc_giftItem = new VC_GiftItem();
                    vc_giftItem.id = (int)reward.RewardGlobalId[i];
                    vc_giftItem.number = reward.RewardCount[i];
                    giftList.Add(vc_giftItem);
                }
                CartasGift.openCartasInfo = false;
                Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftList, null);
                break;
            case OPCODE_GAME.MsgContinueMatchGuid:
                StartCoroutine(ContinueMatch());
                break;

            case OPCODE_GAME.MsgShowTaskGuid:
                ClientInnerMsg msg1 = (ClientInnerMsg)message;
                // The guide type arrives under the key "GuidType" and is passed on to
                // SetTaskGuidType.
                int guidType = msg1.Get<int>("GuidType");
                SetTaskGuidType(guidType);
                break;
            case OPCODE_GAME.MsgShowLeagueReward:
                leagueRewardButton.gameObject.SetActive(true);
                break;
            case OPCODE_GAME.MsgReturnMain:
                MultiLanguage();
                RefreshPlayerBaseInfo();
                break;
            case OPCODE_GAME.OpLoadSkills:
                LoadSkillMsg msg0 = message as LoadSkillMsg;
                Singleton<DataCenter>.Instance.MyLoadSkillMsg = msg0;
                break;
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                // The message lists the changed properties, and each one refreshes only its own
                // widget. A missing list changes nothing.
                var msg = (ClientInnerMsg)message;
                List<PLAYER_DATA> properties = msg.Get<List<PLAYER_DATA>>("propties");
                if (properties != null && properties.Contains(PLAYER_DATA.PpCurrentCartasLevelid)) {
                    HandleLetterFromFans();
                }
                if (properties != null && properties.Contains(PLAYER_DATA.PpNation)) {
                    CountryInfo.Instance().SetNationImage(nationImage, Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation);
                }
                if (properties != null && properties.Contains(PLAYER_DATA.PpFans)) {
                    fansCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans);
                }
                if (properties != null && properties.Contains(PLAYER_DATA.PpCoin)) {
                    coinCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount);
                }
                if (properties != null && properties.Contains(PLAYER_DATA.PpDiamond)) {
                    diamondCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond);
                }
                if (properties != null && properties.Contains(PLAYER_DATA.PpNickname)) {
                    playerName.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nickname;
                }
                if (properties != null && properties.Contains(PLAYER_DATA.PpPveEnergy)) {
                    Debug.LogError(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.PveEnergy);
                }
                break;
            case OPCODE_GAME.MsgRedTipUpdate:
                // Same red-tip rule as Intial, re-evaluated when the red tips change.
                equipTipImage.gameObject.SetActive((Singleton<DataCenter>.Instance.MaxStaNum >= 2 &&
                    Tips.Instance.HaveNewEquip()) || Tips.Instance.HaveNewCostumePart() || Tips.Instance.HaveNewJersey() || Tips.Instance.HaveNewBA());
                break;
            case OPCODE_GAME.MsgClosedEquipPanel:
                var cmsg = (ClientInnerMsg)message;
                // When the equipment panel closes during the guide, the return-to-main prompt
                // follows.
                bool isGuiding = cmsg.Get<bool>("isGuiding");
                if (isGuiding) {
                    ReturnMainGuide();
                }
                if (Singleton<DataCenter>.Instance.isShowLoginReward && !isGUid) {
                    Singleton<ViewManager>.Instance.OpenWindow("DailyLogin/Win_DailyLogin", false);
                }
                break;
            case OPCODE_GAME.OpLoadstadiums:
                // A match click made before stadium data was ready is finished here, once the data
                // has arrived.
                if (isOnClick) {
                    Singleton<ViewManager>.Instance.SwitchView("GameCore/StadiumsView", new object[] { "stadium" });
                    ClientInnerMsg msg2 = new ClientInnerMsg(OPCODE_GAME.MsgOpenMatchView);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(msg2);
                    isOnClick = false;
                }
                // A preStadium of 0 is skipped, so only a rise from a known earlier stadium counts
                // as an upgrade. Reaching stadium 2 also sends OpenStartPack.
                if (Singleton<DataCenter>.Instance.MaxStaNum > Singleton<DataCenter>.Instance.preStadium && Singleton<DataCenter>.Instance.preStadium != 0) {
                    if (Singleton<DataCenter>.Instance.MaxStaNum == 2) {
                        OpenStartPack msg2 = new OpenStartPack();
                        Singleton<Game>.Instance.SendExternalMsg(msg2);
                    }

                    Singleton<ViewManager>.Instance.OpenWindow("Stadium/Win_StadiumUpdate");
                    GameSceneManager.SceneName sceneName;
                    // Scene names are "Art0" plus the number, e.g. 4 gives Art04. 10 is
                    // special-cased to Art10. Enum.Parse throws if no enum member has the built
                    // name.
                    if (Singleton<DataCenter>.Instance.MaxStaNum == 10) {
                        sceneName = GameSceneManager.SceneName.Art10;
                    } else {
                        sceneName = (GameSceneManager.SceneName)Enum.Parse(typeof(GameSceneManager.SceneName), "Art0" + Singleton<DataCenter>.Instance.MaxStaNum);
                    }
                    SwitchScene(sceneName);
                } 
                // Stadium 3 unlocks the club entry and 2 the equip and store entries, matching the
                // locks set in Intial, without waiting for the next entry.
                if (Singleton<DataCenter>.Instance.MaxStaNum >= 3) {
                    //直接开启俱乐部入口
                    ((Graphic)clubButton.transform.GetComponent<Image>()).color = new Color(1, 1, 1, 1);
                    CoordinateSysExt.FindChildRecursive(clubButton.transform, "LockImage").gameObject.SetActive(false);
                    clubButton.onClick.RemoveListener(ClubButton);
                    clubButton.onClick.RemoveListener(ClubFun);
                    clubButton.onClick.AddListener(ClubFun);
                }
                if (Singleton<DataCenter>.Instance.MaxStaNum >= 2) {
                    //直接开启装备入口
                    ((Graphic)equipButton.transform.GetComponent<Image>()).color = new Color(1, 1, 1, 1);
                    CoordinateSysExt.FindChildRecursive(equipButton.transform, "LockImage").gameObject.SetActive(false);
                    equipButton.onClick.RemoveListener(EquipButton1);
                    equipButton.onClick.RemoveListener(EquipButton2);
                    equipButton.onClick.AddListener(EquipButton2);
                }
                if (Singleton<DataCenter>.Instance.MaxStaNum >= 2) {
                    //直接开启商店入口
                    ((Graphic)StoreButton.transform.GetComponent<Image>()).color = new Color(1, 1, 1, 1);
                    CoordinateSysExt.FindChildRecursive(StoreButton.transform, "LockImage").gameObject.SetActive(false);
                    StoreButton.onClick.RemoveListener(OnStoreButton);
                    StoreButton.onClick.RemoveListener(StoreButton1);
                    StoreButton.onClick.AddListener(OnStoreButton);
                }
                break;
            case OPCODE_GAME.OpDailyStore:
                DailyStore store = message as DailyStore;
                break;
            case OPCODE_GAME.OpNextCanJoinClubs:
                NextCanJoinClubsMsg msg3 = (message as NextCanJoinClubsMsg);
                Singleton<DataCenter>.Instance.nextCanJoinClubsMsg = msg3;
                // 1 or 2 clubs pass 0 to the join view, and 3 or more pass 1. The request from
                // ClubFun asks for 3.
                if (msg3.Clubs.Count > 0) {
                    int t;
                    if (0 < msg3.Clubs.Count && msg3.Clubs.Count < 3) {
                        t = 0;
                    } else {
                        t = 1;
                    }
                    if (isOnclickCLub) {
                        Singleton<ViewManager>.Instance.SwitchView("Club/JoinClubView", new object[] { t });
                    }
                } else {
                    if (isOnclickCLub) {
                        Singleton<ViewManager>.Instance.SwitchView("Club/JoinClubView");
                    }
                }
                break;
            case OPCODE_GAME.OpJoinClubRequest:
                // A join request sets the apply flag that Intial reads, so the club tip stays lit
                // on the next entry.
                Singleton<DataCenter>.Instance.isShowApplyRedTip = true;
                clubNotificationTip.gameObject.SetActive(true);
                break;
            case OPCODE_GAME.OpChangeClubName:
            case OPCODE_GAME.OpChangeClubBaseSet:
            case OPCODE_GAME.OpChangeClubJobPos:
                // Club setting changes light the tip only for members whose position is not Cdr.
                if (Singleton<DataCenter>.Instance.myPlayerProperty != ClubJobPos.Cdr) {
                    Singleton<DataCenter>.Instance.isShowChangeSettingRedTip = true;
                    clubNotificationTip.gameObject.SetActive(true);
                }
                break;
            case OPCODE_GAME.MsgShowRedTip:
                clubNotificationTip.gameObject.SetActive(true);
                break;
            case OPCODE_GAME.OpChatMsg:
                // With channel filtering on, a world message is kept only when its nation maps to
                // the same channel as the player's own nation.
                var chatmsg = (ChatMsg)message;
                //判断是否要加上世界频道
                if (ChatManager.Instance.chat_channel_active) {//表示是否要加上世界频道聊天
                    if (ChatManager.Instance.getchat_channel(chatmsg.Nation) == ChatManager.Instance.getchat_channel(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation)) {
                        ChatManager.Instance.LastWorldMsg = chatmsg;
                    }
                } else {
                    ChatManager.Instance.LastWorldMsg = chatmsg;
                }
                if (ChatManager.Instance.MainChatType == ChatType.World) {
                    ShowWorldChatText();
                } else {
                    ShowClubChatText();
                }
                break;
            case OPCODE_GAME.OpClubChatMsg:
                var clubMsg = (ClubChatMsg)message;
                ChatManager.Instance.LastClubMsg = clubMsg;
                if (ChatManager.Instance.MainChatType == ChatType.Club) {
                    ShowClubChatText();
                }
                break;
            case OPCODE_GAME.OpInviteFight:
                // Club fights go to the club slot. Others pass the same nation filter as world
                // chat. Only club mode redraws the preview here.
                InviteFightMsg fightmsg = (InviteFightMsg)message;
                if (fightmsg.IsClubFight) {
                    ChatManager.Instance.LastClubMsg = fightmsg;
                } else {
                    if (ChatManager.Instance.chat_channel_active) {//表示是否要加上世界频道聊天
                        if (ChatManager.Instance.getchat_channel(fightmsg.InviterNation) == ChatManager.Instance.getchat_channel(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Nation)) {
                            ChatManager.Instance.LastWorldMsg = fightmsg;
                        }
                    } else {
                        ChatManager.Instance.LastWorldMsg = fightmsg;
                    }
                }
                if (ChatManager.Instance.MainChatType == ChatType.Club) {
                    ShowClubChatText();
                }
                break;
            case OPCODE_GAME.OpMyDetailedData:
                if (Singleton<ViewManager>.Instance.CurrentViewID != "Main/MainView")
                    return;
                // The reply to HeadImageButton's request: it plays the profile camera clip from
                // its start, hides the main view and opens the player info window.
                MyDetailedInfo myDetailedData = (MyDetailedInfo)message;
                UnityEngine.Camera camera = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
                Singleton<DataCenter>.Instance.myDetailedInfo = myDetailedData;
                camera.GetComponent<Animator>().Play("Cam_Profile", -1, 0f);
                camera.GetComponent<Animator>().SetFloat("speed", 1);
                MainVeiw.Instance.mainView.gameObject.SetActive(false);
                Singleton<ViewManager>.Instance.OpenWindow("PlayerInfo/Win_PlayerInfoView", false, myDetailedData);
                break;
            case OPCODE_GAME.MsgCloseChat:
                if (ChatManager.Instance.MainChatType == ChatType.World) {
                    ShowWorldChatText();
                } else {
                    ShowClubChatText();
                }
                break;
            case OPCODE_GAME.MsgHavaNewMember:
                clubNotificationTip.gameObject.SetActive(true);
                break;
            case OPCODE_GAME.MsgMyClub:
                // Joining for the first time lights the club tip, and any other state clears it.
                if (Singleton<DataCenter>.Instance.myClubDataMsg != null) {
                    ClubIconFun();
                    if (Singleton<DataCenter>.Instance.myClubDataMsg.State == ClubState.FirstJoin) {
                        clubNotificationTip.gameObject.SetActive(true);
                    }else {
                        clubNotificationTip.gameObject.SetActive(false);

                    }
                }
                break;
            // Leaving, dissolving or being removed from the club redraws the club icon from the
            // current club data.
            case OPCODE_GAME.MsgExitClubView:
            case OPCODE_GAME.MsgDissolveClub:
            case OPCODE_GAME.MsgMemberExit:
                ClubIconFun();
                break;
            case OPCODE_GAME.MsgSkillInited:
                SkillTip();
                break;
            case OPCODE_GAME.MsgResieveCartasSkill:
                // Both cartas guide messages wait in coroutines until every window is closed
                // before prompting.
                isGUid = true;
                StartCoroutine(PromptSkillGuide());
                break;
            case OPCODE_GAME.MsgCartasDiamond:
                isGUid = true;
                StartCoroutine(PromptStoreGuide());
                break;
            case OPCODE_GAME.MsgStadiumUpdateEnd:
                // Unless the config skips cartas guides, the end of a stadium upgrade moves the
                // guide to CartasDiamod and points at the cartas button.
                if (!GameConfigurations.Instance.GetMyConfig<bool>("SkipCartasGuid")) {
                    isGUid = true;
                    Archive.SetGuidLevel(GuidLevel.CartasDiamod);
                    FingerGuid.Show(cartasButton.GetComponent<RectTransform>(), null, FingerGuid.MyDirection.down);
                }
                break;
            case OPCODE_GAME.MsgGuidClub:
                FingerGuid.Show(clubButton.GetComponent<RectTransform>(), () => {
                    PromptBox.Show(null, Singleton<TextManager>.Instance["TXT_00010"]);
                }, FingerGuid.MyDirection.up);
                break;
            case OPCODE_GAME.MsgShowLwagueArrow:
                ClientInnerMsg msg5 = message as ClientInnerMsg;
                // An IsUp of 1 shows the up arrow, 2 the down arrow, and any other value hides it.
                int a = msg5.Get<int>("IsUp");
                if (a == 1) {
                    rankingArrow.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Main/icon_arrowup");
                    rankingArrow.gameObject.SetActive(true);
                } else if (a == 2) {
                    rankingArrow.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Main/icon_arrowdown");
                    rankingArrow.gameObject.SetActive(true);
                } else {
                    rankingArrow.gameObject.SetActive(false);
                }
                break;
            case OPCODE_GAME.MsgOpenWeekResult1:
                // The weekly result waits until no window is open. It is skipped while a guide is
                // running.
                if (!isGUid) {
                    StartCoroutine(ShowWeekResult());
                }
                break;
            case OPCODE_GAME.OpGetGoogleAccountInfo:
                GetGoogleAccountInfo msg6 = message as GetGoogleAccountInfo;
                SwitchAccountWindow(AccontType.Google, msg6.PLayerId, msg6.Fans);
                break;
            case OPCODE_GAME.OpBindGooglegameResultMsg:
                BindGooglegameResultMsg msg14 = message as BindGooglegameResultMsg;
                // A successful bind only sets the bind-success flag once.
                if (msg14.Successed && !GoogleGameLogin.Instance.HaveShowBindSuccessView) {
                    //绑定成功
                    GoogleGameLogin.Instance.HaveShowBindSuccessView = true;
                }
                break;
            case OPCODE_GAME.OpGetGamecenterAccountInfo:
                GetGamecenterAccountInfo msg7 = message as GetGamecenterAccountInfo;
                SwitchAccountWindow(AccontType.GameCenter, msg7.PLayerId, msg7.Fans);
                break;
            case OPCODE_GAME.MsgNewEmail:
                mailShow.Show();
                break;
        }
    }

    /// <summary>
    /// Player id 0 means the server found no owner for the local Google id, so a bind request is
    /// sent. Another player's id opens the switch-account prompt. The player's own id does nothing.
    /// </summary>
    void SwitchAccountWindow(AccontType type, uint playerid, int fans) {
        if (playerid == 0) {
            BindGooglegameMsg msg = new BindGooglegameMsg();
            msg.GooglegameId = GoogleGameLogin.Instance.id;
            Singleton<Game>.Instance.SendExternalMsg(msg);
        } else if (playerid != Singleton<DataCenter>.Instance.MyId) {
            Singleton<ViewManager>.Instance.OpenWindow("Account/Win_AskSwithAccount", false, type, playerid, fans);
        }
    }

    /// <summary>
    /// Waits until the window count reaches 0, then shows the weekly result and clears its flag.
    /// </summary>
    IEnumerator ShowWeekResult() {

        yield return new WaitUntil(() => Singleton<ViewManager>.Instance.windowsCount == 0);

        Singleton<ViewManager>.Instance.OpenWindow("WeekLeagueResult/Win_WeekLeagueResultView1", false);
        Singleton<DataCenter>.Instance.isRecieveLeagueSettled = false;

    }
    /// <summary>
    /// Waits for all windows to close plus 0.01 seconds before the skill prompt. PromptStoreGuide
    /// does the same for the store prompt.
    /// </summary>
    IEnumerator PromptSkillGuide() {
        yield return new WaitUntil(() => Singleton<ViewManager>.Instance.windowsCount == 0);
        yield return new WaitForSeconds(0.01f);
        PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00621"], FingerPowverFun);
    }
    IEnumerator PromptStoreGuide() {
        yield return new WaitUntil(() => Singleton<ViewManager>.Instance.windowsCount == 0);
        yield return new WaitForSeconds(0.01f);
        PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00622"], FingerStoreFun);
    }

    /// <summary>
    /// The finger's callback moves the guide to GotoBuyChest.
    /// </summary>
    public void FingerStoreFun() {
        FingerGuid.Show(StoreButton.GetComponent<RectTransform>(), () => { Archive.SetGuidLevel(GuidLevel.GotoBuyChest); }, FingerGuid.MyDirection.up);
        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.BoxOpenGuid);
    }

    /// <summary>
    /// The finger's callback moves the guide to SelectSkill.
    /// </summary>
    public void FingerPowverFun() {
        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.SkillCartasGuid);
        FingerGuid.Show(skillButton.GetComponent<RectTransform>(), () => { Archive.SetGuidLevel(GuidLevel.SelectSkill); }, FingerGuid.MyDirection.up);
    }

    /// <summary>
    /// Needs myClubDataMsg to be non-null. FirstJoin and HaveClub show the club name and both
    /// coloured flags. Any other state hides flag1 and shows the no-club icon and text.
    /// </summary>
    public void ClubIconFun() {
        clubName.gameObject.SetActive(true);
        if (Singleton<DataCenter>.Instance.myClubDataMsg.State == ClubState.FirstJoin || Singleton<DataCenter>.Instance.myClubDataMsg.State == ClubState.HaveClub) {
            clubName.text = Singleton<DataCenter>.Instance.myClubDataMsg.Club.ClubName;
            flag1.sprite = Singleton<SpritePool>.Instance.GetSprite(("UI/ClubIcons/Front/") + Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1);
            flag2.sprite = Singleton<SpritePool>.Instance.GetSprite(("UI/ClubIcons/Back/") + Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2);
            // The back flag is sized at 0.5. The front flag uses SetIconSize's default.
            Singleton<ClubIconInfo>.Instance.SetIconSize(flag2, 0.5f);
            Singleton<ClubIconInfo>.Instance.SetIconSize(flag1);
            ((Graphic)flag1).color = Singleton<ClubIconInfo>.Instance.HexToColor(Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag1Color);
            ((Graphic)flag2).color = Singleton<ClubIconInfo>.Instance.HexToColor(Singleton<DataCenter>.Instance.myClubDataMsg.Club.Flag2Color);
        } else {
            flag1.gameObject.SetActive(false);
            flag2.sprite = Singleton<SpritePool>.Instance.GetSprite(("UI/ClubIcons/NoClub/clubicon_noclub"));
            Singleton<ClubIconInfo>.Instance.SetIconSize(flag2);
            clubName.text = Singleton<TextManager>.Instance["TXT_00428"];
        }
    }

    /// <summary>
    /// Sets isOnclickCLub before the null check, so a later OpNextCanJoinClubs reply still
    /// navigates. Without a club it asks for 3 joinable clubs from offset 0. Otherwise it requests
    /// club data with the cached Version and opens the club view.
    /// </summary>
    public void ClubFun() {
        isOnclickCLub = true;
        if (Singleton<DataCenter>.Instance.myClubDataMsg == null)
            return;
        ClubState state = Singleton<DataCenter>.Instance.myClubDataMsg.State;
        if (state == ClubState.NoClub || state == ClubState.Dissolved || state == ClubState.KickedOut || state == ClubState.NeverBefore) {
            Singleton<DataCenter>.Instance.isNewClub = true;
            NextCanJoinClubsMsg msg1 = new NextCanJoinClubsMsg();
            msg1.Count = 3;
            msg1.OffsetIndex = 0;
            Singleton<Game>.Instance.SendExternalMsg(msg1);
        } else {
            MyClubDataMsg msg1 = new MyClubDataMsg();
            msg1.Version = Singleton<DataCenter>.Instance.myClubDataMsg.Version;
            Singleton<Game>.Instance.SendExternalMsg(msg1);
            Singleton<ViewManager>.Instance.SwitchView("Club/ClubView");
            Singleton<DataCenter>.Instance.isShowChangeSettingRedTip = false;
        }
    }
    public override void OnRenderUpdate() {
        base.OnRenderUpdate();
    }
    /// <summary>
    /// Opens the league result only when a placement is pending, old group data exists, no guide is
    /// running and no window is open. The mask image shows for 1 second meanwhile.
    /// </summary>
    private void ShowLeagueResult() {
        if (Singleton<DataCenter>.Instance.isRankPlaced && Singleton<DataCenter>.Instance.oldLeagueGroupDataList.Count > 0 && !isGUid &&
            Singleton<ViewManager>.Instance.windowsCount <= 0) {
            maskImage.gameObject.SetActive(true);
            Timer.Register(1, () => {
                maskImage.gameObject.SetActive(false);
            });
            Singleton<ViewManager>.Instance.OpenWindow("LeagueResult/Win_LeagueResultView", true);
            Singleton<DataCenter>.Instance.isRankPlaced = false;
        }
    }

    Timer playerAniTimer;
    /// <summary>
    /// After 0.6 seconds, plays one of PlayerReturns1 to 4. A second timer for that clip's length
    /// then calls OnEnd. playerAniTimer always holds whichever stage is pending, so OnLeave cancels
    /// it.
    /// </summary>
    private void PlayTacklingAni() {
        playerAniTimer = Timer.Register(0.6f, () => {
            // Range(1, 5) excludes 5, so the clip name ends in 1, 2, 3 or 4.
            AnimationId ani = (AnimationId)Enum.Parse(typeof(AnimationId), "PlayerReturns" + UnityEngine.Random.Range(1, 5));
            myPlayer.SetAnimationClip(ani, true, -1, null, true);
            if (ani == AnimationId.PlayerReturns4) {
                // Only PlayerReturns4 puts the ball in the player's hand: it is parented to the
                // idle-ball dummy at zero local offset.
                Transform dummy = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Dummy_idle_ball, myPlayer.transform);
                ball.transform.SetParent(dummy);
                ball.transform.localPosition = Vector3.zero;
            }
            float t = AnimationManager.Instance.GetClip(myPlayer.Animator, ani).length;
            playerAniTimer = Timer.Register(t, OnEnd);
        });
    }
    /// <summary>
    /// Returns to the gender's idle clip and detaches, resets and parks the ball, undoing the
    /// PlayerReturns4 attachment.
    /// </summary>
    private void OnEnd() {
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Gender == "male") {
            myPlayer.SetAnimationClip(AnimationId.IdelMale1, true, -1, null, true);
        } else {
            myPlayer.SetAnimationClip(AnimationId.IdelFemal1, true, -1, null, true);
        }
        ball.transform.SetParent(null);
        ball.ResetBallState();
        ball.SetPosition(new Vector3(0, 0, -9999));

    }

    /// <summary>
    /// Started through MonoHelper rather than through this component's own StartCoroutine.
    /// </summary>
    private void PlayKickOutAni(AnimationEventInfo info) {
        SGF.Unity.MonoHelper.StartCoroutine(PlayBallKickOut());
    }

    /// <summary>
    /// One frame later, cross-fades over 0.15 seconds to a raw animation id chosen by gender, then
    /// resets and parks the ball.
    /// </summary>
    IEnumerator PlayBallKickOut() {
        yield return null;
        Player.GetMyPlayer().CrossFaceClip((AnimationId)(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Gender == "male" ? 90 : 89), 0.15f);
        Ball.GetBall().ResetBallState();
        ball.SetPosition(new Vector3(0, 0, -9999));
    }

    /// <summary>
    /// Starts the art-scene swap through MonoHelper, passing the enum member's name as the scene
    /// name.
    /// </summary>
    private void SwitchScene(GameSceneManager.SceneName sceneName) {
        string artName = sceneName.ToString();
        SGF.Unity.MonoHelper.StartCoroutine(WaitLoadSucess(artName));
    }

    /// <summary>
    /// After 1 second, loads the new art scene additively and moves the current art objects over.
    /// It then activates the new scene's roots, makes it active, unloads the previous art scene,
    /// and announces both names in MsgSwitchScene.
    /// </summary>
    IEnumerator WaitLoadSucess(string artName) {
        yield return new WaitForSeconds(1f);
        AsyncOperation opertion = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(artName, UnityEngine.SceneManagement.LoadSceneMode.Additive);
        yield return opertion;
        Singleton<GameSceneManager>.Instance.MoveCurrentArtObjToLoic();
        UnityEngine.SceneManagement.Scene currentArtScene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(artName);
        // The old name must be read before Constants.ArtSceneName is overwritten, since it is
        // needed for the unload and the message.
        string preSceneName = Constants.ArtSceneName;
        Constants.ArtSceneName = artName;
        List<GameObject> rootObjs = new List<GameObject>();
        currentArtScene.GetRootGameObjects(rootObjs);
        rootObjs.ForEach(r => {
            r.gameObject.SetActive(true);
        });
        // The new scene is made active before the old one is unloaded, so an active scene is
        // always in place.
        UnityEngine.SceneManagement.SceneManager.SetActiveScene(currentArtScene);
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(preSceneName);
        ClientInnerMsg switchScene = new ClientInnerMsg(OPCODE_GAME.MsgSwitchScene);
        switchScene.Put("preSceneName", preSceneName);
        switchScene.Put("nowSceneName", Constants.ArtSceneName);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(switchScene);
    }
}
