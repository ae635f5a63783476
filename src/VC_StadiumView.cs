/*
 * Runs the stadium-selection screen. It shows a horizontally scrolling row of pooled stadium cards
 * over a blurred snapshot of the current camera, plus an energy counter and tutorial finger
 * prompts. Intial compares the highest stadium stored in PlayerPrefs with the current MaxStaNum.
 * If they match, the scroll jumps straight to the furthest stadium; if not, it scrolls onto the
 * newly unlocked card and fades out its lock. OnRenderUpdate refreshes the blur while its tween
 * runs and, once a drag ends, snaps the scroll to the nearest page using posList and
 * GetNormalizedPosByPageIndex. OnLeave restores the hidden player, returns the cards to the pool
 * and cancels the timers.
 */
using DG.Tweening;
using Pk2Proto;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class VC_StadiumView : ViewComponetBase, IEndDragHandler, IBeginDragHandler {
    public ScrollRect scrollView;
    /// <summary>
    /// Cleared and refilled with the eight hidden Page1..Page8 images on every Intial, so it only
    /// ever holds the current instance's images.
    /// </summary>
    public static List<Image> pageAllList = new List<Image>();

    public static List<StadiumItem> stadiums;
    /// <summary>
    /// Page index the scroll is parked on. It is set to the shown stadium plus one in IntialUI, and
    /// after an unlock it moves on to MaxStaNum + 1.
    /// </summary>
    public static int max;


    private RectTransform content;
    public Text healthPoint;
    public Slider energySlider;
    private Text countdown;
    private string NeedFans = string.Empty;
    private GameObject stadiumItem;
    private Transform healthPointAni;
    public List<float> posList = new List<float>();
    private Button energyButton;
    private Transform health;
    private int lastStadiumId;


    private Transform maskImage;
    private RectTransform rightMask;
    private RectTransform leftMask;
    private Transform button1Transform;
    private Button backBtn;
    private ScrollRect scrollRect;
    private RawImage blured;
    private GameObject particle;
    private Button firstStadiumBtn;

    public List<Button> enterBtnList = new List<Button>();


    /// <summary>
    /// Set to true just before the energy window opens from this view's energy button.
    /// </summary>
    public static bool isOnclickEnergyBtn = false;
    public static bool isShowEnergy = false;





    private Timer ShowRemainTimeTimer;
    private Vector3 playerOriginalPos;


    public override void ReciveMessage(Google.Protobuf.IMessage message) {
        base.ReciveMessage(message);
        switch (message.OpCode()) {
            case OPCODE_GAME.MsgMyPlayerDateChanged: {
                ClientInnerMsg msg = message as ClientInnerMsg;
                List<PLAYER_DATA> propties = msg.Get<List<PLAYER_DATA>>("propties");
                if (propties != null && propties.Contains(PLAYER_DATA.PpEnergy)) {
                    uint t = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy;
                    // The previous energy is read back from the displayed text, so this relies on
                    // healthPoint always holding a plain unsigned number; the stamina-up sound
                    // plays only when the value rises.
                    uint old = uint.Parse(healthPoint.text);
                    if (t > old) {
                        Singleton<SoundsManger>.Instance.Play(SoundID.Staminaup, false, false);
                    }
                    energySlider.value = (float)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy / Singleton<DataCenter>.Instance.myTotalHealthPoint;
                    healthPoint.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy.ToString();
                    MatchButtonAddListener();
                }
                break;
            }
            case OPCODE_GAME.MsgEnterMatch: {
                //这样对同一个界面，只激发一次!!!
                if (Singleton<ViewManager>.Instance.CurrentViewID == "GameCore/MatchView") {
                    return;
                }
                // Disabling the back button also turns off Esc-back, because EscKeyBack returns
                // this flag.
                backBtn.enabled = false;

                // With energy left, the counter first shows one point spent (PlayHealthPointAni),
                // and the server message and view switch wait 1.6 s so the animation can be seen;
                // with no energy both happen at once.
                if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy > 0) {
                    PlayHealthPointAni();
                    Timer.Register(1.6f, delegate
                    {
                        HandleStadiumsMsg msg = new HandleStadiumsMsg();
                        msg.StadiumId = (uint)Singleton<DataCenter>.Instance.enterStadiumId;
                        Singleton<Game>.Instance.SendExternalMsg(msg);
                        Singleton<ViewManager>.Instance.SwitchView("GameCore/MatchView", "Back3DCamera");
                    });
                } else {
                    HandleStadiumsMsg msg = new HandleStadiumsMsg();
                    msg.StadiumId = (uint)Singleton<DataCenter>.Instance.enterStadiumId;
                    Singleton<Game>.Instance.SendExternalMsg(msg);
                    Singleton<ViewManager>.Instance.SwitchView("GameCore/MatchView", "Back3DCamera");
                }
                break;
            }
        }
    }



    public override void Intial(params object[] paras) {
        base.Intial();

        // The blur RawImage stays hidden until ShowBg has a texture to show.
        blured = transform.GetComponent<RawImage>();
        blured.enabled = false;
        StartCoroutine(ShowBg());

        // With only one stadium open the stored value is ignored and treated as 1. The current
        // MaxStaNum is then written back, so the next visit sees no new stadium unless more are
        // unlocked in the meantime.
        if (Singleton<DataCenter>.Instance.MaxStaNum == 1) {
            lastStadiumId = 1;
        }
        else {
            lastStadiumId = PlayerPrefs.GetInt("StadiumId");
        }
        PlayerPrefs.SetInt("StadiumId", Singleton<DataCenter>.Instance.MaxStaNum);

        scrollRect = transform.GetComponent<ScrollRect>();
        maskImage = transform.parent.Find("MaskImage").GetComponent<Transform>();
        rightMask = maskImage.transform.Find("RightMask").GetComponent<RectTransform>();
        leftMask = maskImage.transform.Find("LeftMask").GetComponent<RectTransform>();
        maskImage.transform.gameObject.SetActive(false);

        CameraManager.Instance.OpenCamera(CameraManager.CameraType.UICamera);
        Vector3 originalPos = myPlayer.transform.position;
        playerOriginalPos = originalPos;
        // The player model is lifted 1000 units out of view; OnLeave puts it back at
        // playerOriginalPos.
        myPlayer.transform.position = new Vector3(originalPos.x, originalPos.y + 1000, originalPos.z);

        pageAllList.Clear();
        scrollView = GetComponent<ScrollRect>();
        backBtn = scrollView.transform.parent.FindChildRecursive("BackButton").GetComponent<Button>();
        backBtn.onClick.AddListener(OnBack);

        content = scrollView.transform.FindChildRecursive("Content").GetComponent<RectTransform>();
        // Spacing is half of whatever viewport width is left over beyond 1743 units. For example,
        // a 2343-wide viewport gives a spacing of 300.
        content.GetComponent<HorizontalLayoutGroup>().spacing = (scrollView.GetComponent<RectTransform>().rect.width - 1743) / 2;

        health = transform.FindChildRecursive("Health");
        energyButton = transform.FindChildRecursive("EnergyButton").GetComponent<Button>();
        //增加体力
        energyButton.onClick.AddListener(delegate
        {
            isOnclickEnergyBtn = true;
            Singleton<ViewManager>.Instance.OpenWindow("Enerngy/Win_Energy", true, false);
        });
        countdown = transform.FindChildRecursive("Countdown").GetComponent<Text>();
        countdown.text = "  ";

        healthPoint = transform.FindChildRecursive("HealthPoint").GetComponent<Text>();
        healthPoint.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy.ToString();
        energySlider = transform.FindChildRecursive("EnergySlider").GetComponent<Slider>();
        energySlider.value = (float)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy / Singleton<DataCenter>.Instance.myTotalHealthPoint;
        healthPointAni = transform.FindChildRecursive("HealthPointAni");
        healthPointAni.gameObject.SetActive(false);

        for (int i = 1; i <= 8; i++) {
            Image cellImage = transform.FindChildRecursive("Page" + i).GetComponent<Image>();
            cellImage.gameObject.SetActive(false);
            pageAllList.Add(cellImage);
        }

        LoadResources();

        // The energy block is shown only when the archive says energy is limited.
        if (Archive.NeedEnergyLimit()) {
            health.gameObject.SetActive(true);
        }
        else {
            health.gameObject.SetActive(false);
        }

        // Repeating one-second timer that refreshes the countdown text; it is cancelled in
        // OnLeave.
        ShowRemainTimeTimer = Timer.Register(1f, () => { ShowRemainTime(); }, null, null, true);



        // Free scrolling is locked during the unlock-stadium guide, the first-match guide and the
        // match guide (unless the beginner tutorial is skipped), so the finger prompts cannot be
        // scrolled away.
        if (Archive.GetGuidLevel() == GuidLevel.UnlockStadiums || ((Archive.GetGuidLevel() == GuidLevel.MatchGuide && !GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial")) || Archive.GetGuidLevel() == GuidLevel.FirsMatch)) {
            scrollRect.horizontal = false;
        }
        if (Archive.GetGuidLevel() == GuidLevel.FirsMatch) {
            StartCoroutine(UseSkillGuide());
        } else if (Archive.GetGuidLevel() == GuidLevel.UsingSkillOver) {
            if (Singleton<DataCenter>.Instance.MaxStaNum == 1) {
                maskImage.transform.gameObject.SetActive(true);
                StartCoroutine(ShowUnlockStadium());
            } else if (Singleton<DataCenter>.Instance.MaxStaNum != 1) {
                Archive.SetGuidLevel(GuidLevel.None);
            }
        }



    }

    IEnumerator ShowBg() {
        // Waiting lets the camera render before the first blur texture is taken.
        yield return new WaitForSeconds(0f);
        RenderTexture r = Tool.GetACameraViewBlurTexture(c);

        if (!blured.enabled) {
            blured.enabled = true;
        }
        Back3DCamera.inst.GetComponent<RapidBlurEffect>().BlurIterations = 0;
        render = true;
        Back3DCamera.inst.GetComponent<RapidBlurEffect>().enabled = true;
        // Blur iterations tween from 0 to 5 over one second. render stays true until the tween
        // completes, so OnRenderUpdate keeps re-capturing the blurred texture while the blur
        // grows.
        DOTween.To(() => Back3DCamera.inst.GetComponent<RapidBlurEffect>().BlurIterations, x => Back3DCamera.inst.GetComponent<RapidBlurEffect>().BlurIterations = x, 5, 1).OnComplete(() => { render = false; });
    }

    IEnumerator ShowUnlockStadium() {
        yield return new WaitForSeconds(1f);
        // First step of the unlock walkthrough: finger on the right mask, then TransStadium2, the
        // fans prompt, PointLeftToFirstStadium and TransStadium1, in that order.
        FingerGuid.Show(rightMask, TransStadium2, FingerGuid.MyDirection.right, true);
    }

    private void TransStadium2() {
        // The element count is stadiums.Count + 2, the same count used for every page lookup in
        // this view.
        scrollView.DOHorizontalNormalizedPos(GetNormalizedPosByPageIndex(3, stadiums.Count + 2), 0.8f).OnComplete(delegate
        {
            StartCoroutine(ShowNextStadiumFansPrompt());
        });
    }
    IEnumerator ShowNextStadiumFansPrompt() {
        yield return new WaitForSeconds(0.5f);
        // The localized entry is treated as an array with one format string per element; each one
        // is filled with the missing fan count.
        int languagebytelength = Singleton<TextManager>.Instance["TXT_00656"].Text.Length;
        string[] txt = new string[languagebytelength];

        // Fans still needed is the FansRequirement of the stadium stored at list position
        // MaxStaNum, minus the player's current fans.
        NeedFans = (Singleton<DataCenter>.Instance.AllStadiumsData.Stadiums[Singleton<DataCenter>.Instance.MaxStaNum].FansRequirement - Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans).ToString();

        for (int i = 0; i < languagebytelength; i++) {
            txt[i] = string.Format(Singleton<TextManager>.Instance["TXT_00656"][i], NeedFans);
        }

        PromptBox.Show(null, txt, PointLeftToFirstStadium);
        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.SecondMatchGuid);

    }

    private void PointLeftToFirstStadium() {
        FingerGuid.Show(leftMask, TransStadium1, FingerGuid.MyDirection.left, true);
    }

    private void TransStadium1() {
        scrollView.DOHorizontalNormalizedPos(GetNormalizedPosByPageIndex(2, stadiums.Count + 2), 0.8f).OnComplete(delegate
        {
            // The final walkthrough step removes the masks, attaches a contact-point particle to
            // the first real stadium's enter button and clears the guide level. OnLeave destroys
            // the particle.
            maskImage.transform.gameObject.SetActive(false);

            GameObject p = ResourceManager.Instance.Load<GameObject>("Effects/ContactPoint2");
            particle = Instantiate(p);
            particle.transform.SetParent(firstStadiumBtn.transform);
            particle.transform.localScale = Vector3.one;
            particle.transform.localPosition = Vector3.zero;
            particle.GetComponent<ParticleSystem>().Play();

            Archive.SetGuidLevel(GuidLevel.None);


        });
    }


    void ShowRemainTime() {
        if (Singleton<DataCenter>.Instance.countdown > 0) {
            // Countdown is in seconds; 125 gives min 2 and sec 5, shown as "02:05". At zero or
            // below the label is blanked with spaces.
            float min = Singleton<DataCenter>.Instance.countdown / 60;
            float sec = Singleton<DataCenter>.Instance.countdown % 60;
            countdown.text = ((int)min).ToString().PadLeft(2, '0') + ":" + ((int)sec).ToString().PadLeft(2, '0');
        }
        else {
            countdown.text = "  ";
        }
    }

    /// <summary>
    /// Despite its name this only recolours the energy counter: white while energy is above zero,
    /// red at zero.
    /// </summary>
    void MatchButtonAddListener() {
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy > 0) {
            healthPoint.color = Color.white;
        }
        else {
            healthPoint.color = Color.red;
        }
    }





    void LoadResources() {
        // An unchanged highest stadium builds the cards normally. Otherwise the cards are built
        // one stadium short with the new-stadium flag set, so the unlock can be animated.
        if (lastStadiumId == Singleton<DataCenter>.Instance.MaxStaNum) {                                             //没有开启新球场
            IntialUI(Singleton<DataCenter>.Instance.MaxStaNum, false);
            StartCoroutine(SliderMax());
        }
        else {                                                                                                       //开启新球场
            IntialUI(Singleton<DataCenter>.Instance.MaxStaNum - 1, true);
            StartCoroutine(SliderMax1());
        }
    }

    IEnumerator SliderMax() {
        // One frame is skipped so the layout group has sized Content before positions are read.
        yield return null;
        scrollView.horizontalNormalizedPosition = GetNormalizedPosByPageIndex(max, stadiums.Count + 2);   //normalizedPosition的范围是0-1
        // posList holds the normalized positions of pages 1..12, so entry i belongs to page i + 1;
        // OnRenderUpdate searches it for the nearest page.
        for (int i = 1; i <= 12; i++) {
            posList.Add(GetNormalizedPosByPageIndex(i, stadiums.Count + 2));
        }
    }

    IEnumerator SliderMax1() {
        yield return null;
        // A zero-length tween jumps to the previous furthest page. After that, the scroll glides
        // over one second to page MaxStaNum + 1 and then the lock fade runs.
        scrollView.DOHorizontalNormalizedPos(GetNormalizedPosByPageIndex(max, stadiums.Count + 2), 0).OnComplete(delegate
        {
            for (int i = 1; i <= 12; i++) {
                posList.Add(GetNormalizedPosByPageIndex(i, stadiums.Count + 2));
            }
            scrollView.DOHorizontalNormalizedPos(GetNormalizedPosByPageIndex(Singleton<DataCenter>.Instance.MaxStaNum + 1, stadiums.Count + 2), 1f).OnComplete(delegate
            {
                max = Singleton<DataCenter>.Instance.MaxStaNum + 1;
                StartCoroutine(FadeGrayImage());
            });
        });
    }

    void OnBack() {
        Singleton<ViewManager>.Instance.SwitchView("Main/MainView", "Back3DCamera");
    }

    public Vector3 GetFirstMatchPos() {
        return firstStadiumBtn.transform.position;
    }
    /// <summary>
    /// 设置UI
    /// </summary>
    public void IntialUI(int maxStadium, bool isNewSta) {
        // A blank StadiumItem is put in front of the copied stadium list, so the real stadiums
        // start at position 1. For a new stadium the highlighted id is maxStadium + 1, the one
        // just unlocked.
        max = maxStadium + 1;
        stadiums = null;
        stadiums = Singleton<DataCenter>.Instance.AllStadiumsData.Stadiums.ToList();
        StadiumItem item = new StadiumItem();
        stadiums.Insert(0, item);
        int stadiumId;
        if (isNewSta) {
            stadiumId = maxStadium + 1;
        }
        else {
            stadiumId = maxStadium;
        }

        for (int i = 0; i < stadiums.Count; i++) {
            GameObject staGo = Singleton<ObjectPool>.Instance.Pop("UIPrefab/ViewComponet/VC_stadium");
            staGo.gameObject.SetActive(true);
            // Every popped card is recorded in stas so OnLeave can push it back to the pool.
            stas.Add(staGo);
            Transform parentTrans = transform.FindChildRecursive("Content");
            staGo.transform.SetParent(parentTrans);
            staGo.transform.localScale = Vector3.one;
            staGo.transform.localPosition = new Vector3(staGo.transform.localPosition.x, staGo.transform.localPosition.y, 0);
            Button enterBtn = staGo.transform.FindChildRecursive("StadiumEnterButton").GetComponent<Button>();

            // Position 1 is the first real stadium after the blank placeholder; the guides point
            // at this button.
            if (i == 1) {
                firstStadiumBtn = enterBtn;
            }

            enterBtnList.Add(enterBtn);

            // The card whose Id matches the highlighted id is remembered for FadeGrayImage.
            if (stadiums[i].Id == stadiumId) {
                stadiumItem = staGo;
            }
            staGo.GetComponent<VC_Stadium>().Intial();
            staGo.GetComponent<VC_Stadium>().SetStadiumInfo(stadiums[i], i, stadiumId, isNewSta);
        }
    }

    IEnumerator UseSkillGuide() {
        Singleton<ViewManager>.Instance.OpenWindow("EmptyBlockWindow", false);
        // The empty blocking window takes input for 1.117 s before the finger points up at the
        // first real stadium's enter button.
        yield return new WaitForSeconds(1.117f);

        Singleton<ViewManager>.Instance.CloseWindow("EmptyBlockWindow");
        FingerGuid.Show(enterBtnList[1].transform as RectTransform, null, FingerGuid.MyDirection.up);
    }

    public void PlayHealthPointAni() {
        healthPointAni.gameObject.SetActive(true);
        // Shows the energy one point lower before the server confirms it; the text is only reduced
        // when at least one point exists, so it never goes negative.
        energySlider.value = (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy - 1f) / Singleton<DataCenter>.Instance.myTotalHealthPoint;
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy >= 1) {
            healthPoint.text = (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy - 1).ToString();
        }
        else {
            healthPoint.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy.ToString();
        }

    }




    /// <summary>
    /// 计算标准Pos
    /// </summary>
    /// <param name="index">页码</param>
    /// <param name="elementCount">元素个数</param>
    /// <returns></returns>
    float GetNormalizedPosByPageIndex(int index, int elementCount) {
        // Pages below 2 map to the left edge (0) and pages at or beyond elementCount map to the
        // right edge (1). Otherwise the card at index - 2 among the VC_Stadium children of Content
        // is used.
        if (index < 2)
            return 0;
        if (index >= elementCount)
            return 1;
        if (allRectTransforms == null) {
            allRectTransforms = new List<RectTransform>();
            CoordinateSysExt.GetChilds(transform, (t) => { return t.name.StartsWith("VC_Stadium") && t.parent.name.Equals("Content"); }).ForEach(t => { allRectTransforms.Add(t.GetComponent<RectTransform>()); });
            // Pivots are forced to the centre on every call so that anchoredPosition.x is always
            // the card centre.
            allRectTransforms.ForEach((RectTransform r) => { r.pivot = Vector2.one * 0.5f; });
        }
        else {
            allRectTransforms.ForEach((RectTransform r) => { r.pivot = Vector2.one * 0.5f; });
        }
        RectTransform rect = allRectTransforms[index - 2];
        float itemWidthPos = rect.anchoredPosition.x;    //这个pos代表元素中心点的坐标,以content中心点为基准，中心点可以自己包括元素自身的pivot设定，小于0，向左大于0，向右。
        float scrollRectWidth = scrollView.GetComponent<RectTransform>().rect.width;  //滚轮可视关照宽。
        float contentWidth = content.rect.width;
        // For example, a card centred at 900 and 600 wide, with Content 3000 wide and a 1200
        // viewport, gives (900 - 300) / (3000 - 1200) = 0.333.
        float normalizedPos = (itemWidthPos - rect.rect.width / 2) / (contentWidth - scrollRectWidth);

        return normalizedPos;
    }

    Camera _c;

    /// <summary>
    /// The camera is fetched once from CameraManager and then cached.
    /// </summary>
    Camera c {
        get {
            if (_c == null) {
                _c = CameraManager.Instance.CurrentCamera;
            }
            return _c;
        }
    }

    bool render = true;

    public override void OnRenderUpdate() {
        base.OnRenderUpdate();
        if (render) {
            RenderTexture r = Tool.GetACameraViewBlurTexture(c);
            blured.texture = r;
        }

        // While the scroll moves faster than vel, currentId tracks the nearest page: index i in
        // posList gives page i + 1. Page 1 is bumped to 2 and page 10 pulled back to 9.
        if (Mathf.Abs(scrollView.velocity.x) > vel) {
            //滑动过程中计算最近的球场ID
            currentId = 0;
            float nNP = scrollView.horizontalNormalizedPosition;
            float mMin = 100000;
            for (int i = 0; i < posList.Count; i++) {
                if (Mathf.Abs(nNP - posList[i]) < mMin) {
                    mMin = Mathf.Abs(nNP - posList[i]);
                    currentId = i + 1;
                }
            }
            //算出最近球场有个初始值，当往回拉的时候取出来的值应该是小于，把拉回来的情况计算进去
            if (currentId == 1) {
                currentId = currentId + 1;
            }
            if (currentId == 10) {
                currentId = currentId - 1;
            }
        }
        else if (autoAjust) {
            //滑动停止计算tween
            //变小往前拉一帧
            float maxSNP = GetNormalizedPosByPageIndex(currentId, stadiums.Count + 2);
            // When the drag ends, the target moves back a page if the scroll is moving toward
            // lower positions and has already passed it, or forward a page in the opposite case;
            // the same 2..9 clamp is then applied.
            if (scrollView.velocity.x > 0 && scrollView.horizontalNormalizedPosition < maxSNP) {
                currentId--;
            }
            //变大往回拉很多帧
            if (scrollView.velocity.x < 0 && scrollView.horizontalNormalizedPosition > maxSNP) {
                currentId++;
            }

            //让计算出来第一帧合理
            if (currentId == 1) {
                currentId = currentId + 1;
            }
            if (currentId == 10) {
                currentId = currentId - 1;
            }

            float nowCN = scrollView.horizontalNormalizedPosition;
            float maxCN = GetNormalizedPosByPageIndex(currentId, stadiums.Count + 2);
            float nowContentV = nowCN * (scrollView.content.rect.width - scrollView.viewport.rect.width);
            float maxContentV = maxCN * (scrollView.content.rect.width - scrollView.viewport.rect.width);
            float DeltaContentV = Mathf.Abs(nowContentV - maxContentV);
            // The distance is converted to content pixels so the snap runs at vel pixels per
            // second. For example, 0.1 normalized over 1800 spare pixels is 180 px, which takes
            // 0.225 s.
            float time = DeltaContentV / vel;
            t = scrollView.DOHorizontalNormalizedPos(GetNormalizedPosByPageIndex(currentId, stadiums.Count + 2), time);
            // Cleared so the snap tween starts only once per drag end.
            autoAjust = false;
        }




        // When the scroll is at rest, only the StaIcon animator of the child whose index equals
        // VC_StadimAnimation.StadiumId runs, and only if that index is at most MaxStaNum. All
        // other children are disabled.
        if (scrollView.velocity.x == 0f) {
            for (int i = 0; i < content.transform.childCount; i++) {
                if (VC_StadimAnimation.StadiumId == i) {
                    if (i <= Singleton<DataCenter>.Instance.MaxStaNum) {
                        content.transform.GetChild(i).transform.FindChildRecursive("StaIcon").GetComponent<Animator>().enabled = true;
                    }
                }
                else {
                    content.transform.GetChild(i).transform.FindChildRecursive("StaIcon").GetComponent<Animator>().enabled = false;
                }
            }
        }




    }

    IEnumerator FadeGrayImage() {

        float time = 1f;
        float nowTime = 0f;

        Image lockIcon = stadiumItem.transform.FindChildRecursive("Lock").GetComponent<Image>();
        Image staIcon = stadiumItem.transform.FindChildRecursive("StaIcon").GetComponent<Image>();
        Button enterBtn = stadiumItem.transform.FindChildRecursive("StadiumEnterButton").GetComponent<Button>();


        // Over one second the lock icon fades to transparent while the icon shader's _Fade rises
        // with elapsed time. Only after that are the enter button enabled and its listener set.
        lockIcon.DOColor(new Color(1, 1, 1, 0), time);

        while (nowTime < time) {
            yield return null;
            nowTime += Time.deltaTime;
            staIcon.materialForRendering.SetFloat("_Fade", nowTime / time);

        }
        yield return null;

        enterBtn.enabled = true;
        enterBtn.interactable = true;
        stadiumItem.GetComponent<VC_Stadium>().SetEntryListenter();

    }
    /// <summary>
    /// Used both as the speed threshold for nearest-page tracking and as the snap speed in pixels
    /// per second.
    /// </summary>
    float vel = 800f;

    int currentId;

    /// <summary>
    /// The running snap tween, kept so a new drag can stop it.
    /// </summary>
    Tweener t;
    bool autoAjust = false;

    public void OnEndDrag(PointerEventData eventData) {
        autoAjust = true;
    }
    public void OnBeginDrag(PointerEventData eventData) {
        autoAjust = false;
        if (t != null) {
            // Kill(false) stops the snap where it is without jumping to its end, so the finger
            // takes over from the current position.
            t.Kill(false);
        }


    }

    public override void OnLeave() {
        base.OnLeave();
        // Other listeners are told that this view has closed.
        ClientInnerMsg m = new ClientInnerMsg(OPCODE_GAME.MsgClosedMatchView);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(m);

        if (particle != null) {
            Destroy(particle);
        }
        myPlayer.transform.position = playerOriginalPos;
        myPlayer.GetModel().gameObject.SetActive(true);
        myPlayer.SetAnimationClip(myPlayer.CurrentAnimationId, true);

        // Timers in allTimers are cancelled here; the countdown timer is cancelled separately
        // below.
        foreach (Timer t in allTimers) {
            t.Cancel();
        }
        foreach (GameObject sta in stas) {
            Singleton<ObjectPool>.Instance.Push("UIPrefab/ViewComponet/VC_stadium", sta.gameObject);
        }

        if (ShowRemainTimeTimer != null) {
            Timer.Cancel(ShowRemainTimeTimer);
        }

        Back3DCamera.inst.GetComponent<RapidBlurEffect>().enabled = false;
        // Blur is turned off and its iteration count reset to 3, the value other views find on the
        // shared camera.
        Back3DCamera.inst.GetComponent<RapidBlurEffect>().BlurIterations = 3;
    }

    private List<Timer> allTimers = new List<Timer>();

    private List<GameObject> stas = new List<GameObject>();

    public override bool EscKeyBack {
        get {
            // Esc acts as back only while the back button is enabled; match entry turns it off.
            return backBtn.enabled;
        }
    }

    /// <summary>
    /// Built lazily by GetNormalizedPosByPageIndex on first use and reused afterwards.
    /// </summary>
    private List<RectTransform> allRectTransforms;
}
