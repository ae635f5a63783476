/*
 * Runs the post-match reward screen, where the player flips the cubes bazi1 to bazi6 to reveal
 * rewards and can pay diamonds to double them. Intial hides the players and ball, spawns the cube
 * backdrop, caches the UI and switches to the back 3D camera; OnRenderUpdate turns touches into
 * raycasts that reach CubeEventItemBind.OnClick. In ReciveMessage, OpGetGameReward stores the
 * latest reward, and MsgBaZiPlayEnd starts Show, which waits for that stored reward, displays it
 * and then clears it. Pressing leave flips every remaining cube and gathers positions and rewards
 * for ShowUnclickBaziReward. Each displayed reward raises BaziCount; when it equals the cube
 * count, OpenWindon fades the screen and opens the result window, whose callback returns to the
 * main view, while OnLeave restores players, cameras and static flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using DG.Tweening;
using UnityEngine.Events;
using System;

public class GameRewardView : ViewComponetBase {
    private Text diamondCount;
    private Text coinCount;
    private Text ballCountText;
    private Text needDiamondText;
    private GameObject rewardObject;
    private Button doubleRewardButton;

    /// <summary>
    /// Static, so it is shared across instances and is reassigned, with a new listener added, on
    /// each Intial.
    /// </summary>
    public static Button leaveButton;
    /// <summary>
    /// Diamond price of doubling for the entered stadium, read from NeedDiamond at index
    /// enterStadiumId - 1; ButtonState compares it with the player's diamonds.
    /// </summary>
    private int needDiamonCount;
    private Text rewardText1;
    private Text rewardText2;
    private Text erBeiText;
    private Image inactive;
    private Image normalBg;
    private Image buttonAbleBg;
    private Image buttonUnableBg;
    private Image X2Image;
    private Transform rewardTitle1;
    private Transform rewardTitle2;
    private Image rewardButtonImage;
    private Image numberIcon;

    private Transform doubleRewardImage;
    /// <summary>
    /// Static grid that Show parents the small per-cube reward entries under.
    /// </summary>
    public static Transform rewardGrid;
    private GameObject targetGameObject;

    private Transform canvas;
    /// <summary>
    /// Latest reward from OpGetGameReward. Show waits until it is non-null and sets it back to null
    /// when done, so each reward message feeds one Show.
    /// </summary>
    private GetGameReward getGameReward;
    private GameObject scoreBoard;
    private Transform normalBall;

    private GameObject resultTextOrigin;
    private GameObject resultText;

    private Transform resulTextTransForm;

    private Camera back3dcamera;
    /// <summary>
    /// Opponent position saved before the opponent is parked far away; OnLeave puts it back.
    /// </summary>
    private Vector3 oppPosVec3;

    /// <summary>
    /// Static flag set once doubling is bought; it sends ButtonState to its disabled branch and is
    /// reset in OnLeave because it outlives the view.
    /// </summary>
    public static bool isOnclickDouble = false;
    /// <summary>
    /// Number of rewards displayed so far; OnRenderUpdate opens the result window when it equals
    /// baziList.Count and then sets it back to 0.
    /// </summary>
    public int BaziCount = 0;
    /// <summary>
    /// Set by the first MsgBaZiPlayEnd; together with index == 0 and isFirst it gates showing the
    /// leave button.
    /// </summary>
    public bool isTransEnd = false;

    /// <summary>
    /// Set on touch Began and cleared on Ended; ShowClickCallBack also clears it, so one touch
    /// gives one raycast.
    /// </summary>
    private bool click = false;
    /// <summary>
    /// Static flag set when leave is pressed; it switches MsgBaZiPlayEnd and OpGetGameReward to the
    /// batch path and shortens the OpenWindon delay.
    /// </summary>
    public static bool isClickLevelButton = false;
    /// <summary>
    /// Number of cubes that were still unclicked when leave was pressed; the batch path waits for
    /// this many positions and this many rewards.
    /// </summary>
    private int unOnclickBazi = 0;

    /// <summary>
    /// Counts reveals on the normal path; its value after the increment (1 to 6) picks the result
    /// label text.
    /// </summary>
    private int baziIndex = 0;
    private List<GameObject> baziList = new List<GameObject>();
    /// <summary>
    /// Duration of each half of a pulse tween: scale up over this time, then back over the same
    /// time.
    /// </summary>
    private float time = 0.5f;
    /// <summary>
    /// Remaining ball count from the last reward message; it stays -1 until the first one arrives,
    /// and 0 lets the leave button appear.
    /// </summary>
    public int index = -1;
    public bool isFirst = true;
    /// <summary>
    /// Images and texts faded out by DoFade; particleList entries are destroyed there instead.
    /// </summary>
    private List<Image> fadeImageList = new List<Image>();
    private List<Text> fadeTextList = new List<Text>();
    private List<GameObject> particleList = new List<GameObject>();
    /// <summary>
    /// Grid entries made by Show; a successful double reward message doubles the count shown on
    /// each one.
    /// </summary>
    private List<GameObject> rewardCountList = new List<GameObject>();
    private Timer t;

    /// <summary>
    /// Filled only on the batch path and paired by arrival order: rewardList[i] is drawn at
    /// rewardPosList[i].
    /// </summary>
    private List<GetGameReward> rewardList = new List<GetGameReward>();
    private List<Vector3> rewardPosList = new List<Vector3>();
    /// <summary>
    /// Every reward object spawned into the grid or canvas; OnLeave destroys them.
    /// </summary>
    public List<GameObject> ObjList = new List<GameObject>();

    /// <summary>
    /// Requires the scene objects bazi1 to bazi6, "Canvas" and the named child objects to exist. A
    /// missing one makes the following GetComponent call throw a NullReferenceException.
    /// </summary>
    public override void Intial(params object[] paras) {
        base.Intial(paras);

        // Hidden here and shown again in OnLeave.
        Player.GetMyPlayer().GetModel().gameObject.SetActive(false);
        oppPosVec3 = Player.GetOppPlayer().GetPosition();

        // The opponent is moved out of view rather than deactivated; OnLeave restores oppPosVec3.
        Player.GetOppPlayer().SetPosition(new Vector3(1000.0f, 1000.0f, 1000.0f));
        back3dcamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
        normalBall = Ball.GetBall().GetModel();
        // The ball is detached and hidden; OnLeave swaps in a model built from the equipped ball.
        normalBall.parent = null;
        normalBall.gameObject.SetActive(false);
        // These cached fields are filled only when null, so a repeated Intial on the same instance
        // reuses them.
        if (resultTextOrigin == null) {
            resultTextOrigin = ResourceManager.Instance.Load<GameObject>("UIPrefab/ResultText");
        }
        if (canvas == null) {
            canvas = GameObject.Find("Canvas").transform;
        }
        if (scoreBoard == null) {
            scoreBoard = GameObject.Find("ScoreBoard(Clone)");
        }
        var baziPrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/bazi_bg");
        // Cube backdrop; OnLeave destroys it through targetGameObject.
        targetGameObject = Instantiate(baziPrefab);
        targetGameObject.gameObject.SetActive(true);
        // Looks up bazi1 to bazi6 by name across the whole scene, so the list order fixes which
        // cube has which index.
        for (int i = 1; i < 7; i++) {
            GameObject baziObj = GameObject.Find("bazi" + i);
            // Writes the current shader time (_Time.y) into _FlowBeginTime. Because this is the
            // shared material, every renderer using that material sees the new value.
            baziObj.GetComponent<Renderer>().sharedMaterial.SetFloat("_FlowBeginTime", Shader.GetGlobalVector("_Time").y);
            baziList.Add(baziObj);
        }
        resulTextTransForm = transform.FindChildRecursive("ResultText");

        diamondCount = transform.FindChildRecursive("DiamondCount").GetComponent<Text>();
        coinCount = transform.FindChildRecursive("CoinCount").GetComponent<Text>();

        ballCountText = transform.FindChildRecursive("BallCountText").GetComponent<Text>();
        needDiamondText = transform.FindChildRecursive("NeedDiamondText").GetComponent<Text>();
        rewardGrid = transform.FindChildRecursive("RewardGrid");
        rewardObject = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/RewardObject");
        doubleRewardButton = transform.FindChildRecursive("RewardButton").GetComponent<Button>();
        leaveButton = transform.FindChildRecursive("LeaveButton").GetComponent<Button>();
        rewardTitle1 = transform.FindChildRecursive("RewardTitle1");
        rewardTitle2 = transform.FindChildRecursive("RewardTitle2");
        rewardText1 = rewardTitle1.transform.FindChildRecursive("RewardText").GetComponent<Text>();
        rewardText2 = rewardTitle2.transform.FindChildRecursive("RewardText").GetComponent<Text>();
        rewardButtonImage = doubleRewardButton.GetComponent<Image>();
        numberIcon = transform.FindChildRecursive("NumberIcon").GetComponent<Image>();
        rewardTitle2.gameObject.SetActive(false);
        rewardTitle1.gameObject.SetActive(true);
        doubleRewardImage = transform.FindChildRecursive("DoubleRewardImage");
        X2Image = transform.FindChildRecursive("X2Image").GetComponent<Image>();
        erBeiText = transform.FindChildRecursive("ErBeiText").GetComponent<Text>();
        rewardText1.text = Singleton<TextManager>.Instance["TXT_00418"];
        rewardText2.text = Singleton<TextManager>.Instance["TXT_00418"];
        erBeiText.text = Singleton<TextManager>.Instance["TXT_00418"];
        inactive = transform.FindChildRecursive("InactiveBg").GetComponent<Image>();
        normalBg = transform.FindChildRecursive("NormalBg").GetComponent<Image>();
        normalBg.gameObject.SetActive(true);
        inactive.gameObject.SetActive(false);

        buttonAbleBg = transform.FindChildRecursive("EnableBg").GetComponent<Image>();
        buttonUnableBg = transform.FindChildRecursive("UnableBg").GetComponent<Image>();
        buttonAbleBg.gameObject.SetActive(true);
        buttonUnableBg.gameObject.SetActive(false);

        diamondCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond);
        coinCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount);
        // Stadium id 1 reads NeedDiamond[0]; an id of 0 would index -1 and throw.
        needDiamonCount = (int)Singleton<DataCenter>.Instance.myGameRewardConfig.NeedDiamond[Singleton<DataCenter>.Instance.enterStadiumId - 1];
        needDiamondText.text = needDiamonCount.ToString();
        ballCountText.text = Singleton<DataCenter>.Instance.ballCount.ToString();
        leaveButton.gameObject.SetActive(false);
        // Counts the cubes not yet clicked before asking every cube to flip. For example, with two
        // of six already clicked, unOnclickBazi rises to 4, and the batch path waits for four
        // positions and four rewards.
        leaveButton.onClick.AddListener(() => {
            isClickLevelButton = true;
            for (int i = 0; i < baziList.Count; i++) {
                if (!baziList[i].GetComponent<CubeEventItemBind>().isOnclick) {
                    unOnclickBazi++;
                }
                baziList[i].GetComponent<CubeEventItemBind>().BaziFlip();
            }
        });
        // Wires the double button according to the current diamond balance.
        ButtonState();

        // Tinted to transparent white by DoFade once the result window opens.
        fadeImageList.Add(leaveButton.GetComponent<Image>());
        fadeImageList.Add(normalBg);
        fadeImageList.Add(inactive);
        fadeImageList.Add(rewardTitle1.GetComponent<Image>());
        fadeImageList.Add(rewardTitle2.GetComponent<Image>());
        fadeImageList.Add(rewardTitle2.transform.FindChildRecursive("X2Image").GetComponent<Image>());
        fadeImageList.Add(needDiamondText.transform.parent.GetComponent<Image>());
        fadeImageList.Add(buttonAbleBg);
        fadeImageList.Add(buttonUnableBg);
        fadeImageList.Add(numberIcon);
        fadeImageList.Add(leaveButton.GetComponent<Image>());

        // Particle objects that DoFade destroys outright.
        particleList.Add(transform.FindChildRecursive("Lizi1").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi2").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi3").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi4").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi5").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi6").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi7").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi8").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi9").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi10").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi11").gameObject);
        particleList.Add(transform.FindChildRecursive("Lizi12").gameObject);

        fadeTextList.Add(transform.FindChildRecursive("ErBeiText").GetComponent<Text>());
        fadeTextList.Add(needDiamondText);
        fadeTextList.Add(rewardTitle1.transform.FindChildRecursive("RewardText").GetComponent<Text>());
        fadeTextList.Add(rewardTitle2.transform.FindChildRecursive("RewardText").GetComponent<Text>());
        // Hidden while this view is shown and re-shown in OnLeave.
        if (scoreBoard != null) {
            scoreBoard.gameObject.SetActive(false);
        }

        // Closes every camera and then enables only the back 3D and UI cameras; the back camera
        // plays its Cam_Result animation.
        CameraManager.Instance.CloseAllCamera();
        CameraManager.Instance.SwitchCamera(new CameraManager.CameraType[] { CameraManager.CameraType.Back3DCamera, CameraManager.CameraType.UICamera });
        CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera).GetComponent<Animator>().Play("Cam_Result");

        // Only during the GameReward guide step does a prompt open.
        if (Archive.GetGuidLevel() == GuidLevel.GameReward) {
            StartCoroutine(Action1());
        }
    }

    /// <summary>
    /// Yields one frame, so the prompt appears after Intial has returned rather than during it.
    /// </summary>
    IEnumerator Action1()
    {
        yield return null;
        PromptBox.Show(null, Singleton<TextManager>.Instance["TXT_00657"], null);
    }

    /// <summary>
    /// Switches the panel to its doubled look and disables the button (enabled and interactable) at
    /// once, then sends an empty DoubleGameRewardMsg. The counts are only doubled when
    /// OpDoubleGameReward reports success. Setting isOnclickDouble keeps later ButtonState calls on
    /// the disabled branch.
    /// </summary>
    public void RewardButtonOnclik() {
        doubleRewardButton.enabled = false;
        isOnclickDouble = true;
        normalBg.gameObject.SetActive(false);
        inactive.gameObject.SetActive(true);
        rewardTitle2.gameObject.SetActive(true);
        rewardTitle1.gameObject.SetActive(false);
        rewardButtonImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/normalerbei");
        numberIcon.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/normalx2");
        rewardButtonImage.SetNativeSize();

        doubleRewardImage.gameObject.SetActive(false);
        buttonAbleBg.gameObject.SetActive(false);
        buttonUnableBg.gameObject.SetActive(true);
        doubleRewardButton.interactable = false;
        DoubleGameRewardMsg doubleGameRewardMsg = new DoubleGameRewardMsg {

        };
        Singleton<Game>.Instance.SendExternalMsg(doubleGameRewardMsg);
    }

    public override void OnRenderUpdate() {
        base.OnRenderUpdate();

        // Shows the leave button once, on the first frame where no balls remain and a cube reveal
        // has finished.
        if (index == 0 && isFirst && isTransEnd) {
            leaveButton.gameObject.SetActive(true);
            isFirst = false;
        }
        // Starts OpenWindon when every cube's reward has been displayed; resetting to 0 stops it
        // from starting again on the next frame.
        if (BaziCount == baziList.Count) {
            StartCoroutine(OpenWindon());
            BaziCount = 0;
        }
        // Reads only the first touch, and mouse input is not read. A Began touch is handled in the
        // same frame by ShowClickCallBack.
        if (Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                click = true;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                click = false;
            }
        }

        if (click) {
            ShowClickCallBack();
        }
    }

    /// <summary>
    /// Converts the touch point to a world point 10 units in front of back3dcamera and casts a ray
    /// from Back3DCamera.inst toward it. RaycastAll returns every collider along the ray, so
    /// overlapping cubes each receive OnClick.
    /// </summary>
    private void ShowClickCallBack() {
        click = false;

        Vector3 mousePos = Vector3.zero;
        mousePos = back3dcamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 10));
        Vector3 dir = mousePos - Back3DCamera.inst.transform.position;

        Ray ray = new Ray(Back3DCamera.inst.transform.position, dir.normalized);
        RaycastHit[] hits = Physics.RaycastAll(ray, float.MaxValue);
        // With no hits, the touch does nothing.
        if (hits.Length > 0) {
            foreach (RaycastHit hit in hits) {
                if (hit.transform.GetComponent<CubeEventItemBind>() != null) {
                    hit.transform.GetComponent<CubeEventItemBind>().OnClick();
                }
            }
        }
    }

    /// <summary>
    /// Chooses one of three states. For example, if the price is 50 and the player has 30 diamonds,
    /// the price turns red and a click opens the shop. With 60 diamonds and no double bought yet, a
    /// click calls RewardButtonOnclik. After a purchase, the button shows its disabled look.
    /// </summary>
    private void ButtonState() {
        // Runs again on every diamond change, so the button keeps only the listener set here.
        doubleRewardButton.onClick.RemoveAllListeners();
        //购买
        if (needDiamonCount > (long)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond) {
            needDiamondText.color = Color.red;
            doubleRewardButton.onClick.AddListener(() => {
                Singleton<ViewManager>.Instance.OpenWindow("Club/Win_SkipShop", false, new object[] { Singleton<TextManager>.Instance["TXT_00099"], StorePart.GemAndCoinStore, false });
            });
        } else if (!isOnclickDouble) {
            doubleRewardButton.onClick.AddListener(RewardButtonOnclik);
        } else {

            buttonAbleBg.gameObject.SetActive(false);
            buttonUnableBg.gameObject.SetActive(true);
            doubleRewardButton.interactable = false;
        }
    }

    /// <summary>
    /// Waits 4 seconds normally, or 1.2 seconds after leave was pressed. It then hides the leave
    /// button, opens the result window with ShowAwardEnd as its callback, and fades this panel.
    /// </summary>
    IEnumerator OpenWindon() {
        if (!isClickLevelButton) {
            yield return new WaitForSeconds(4.0f);
        } else {
            yield return new WaitForSeconds(1.2f);
        }
        leaveButton.gameObject.SetActive(false);
        Singleton<ViewManager>.Instance.OpenWindow("GameReward/Win_RewardResult", false, new object[] { new Action(ShowAwardEnd) });
        DoFade();
    }

    /// <summary>
    /// Nulling the material makes those two Images use the default UI material. DOColor tweens
    /// every RGB channel to white as well as alpha to zero over 0.5 seconds.
    /// </summary>
    public void DoFade() {
        inactive.material = null;
        buttonAbleBg.material = null;
        Color endColor = new Color(1, 1, 1, 0);
        foreach (var item in fadeImageList) {
            item.DOColor(endColor, 0.5f);
        }
        foreach (var item in fadeTextList) {
            item.DOColor(endColor, 0.5f);
        } foreach (var item in particleList) {
            Destroy(item);
        }
    }

    /// <summary>
    /// Handles player data changes, cube reveal ends, reward results and double reward results;
    /// other opcodes are passed only to the base class.
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message) {
        base.ReciveMessage(message);
        switch (message.OpCode()) {
            // A diamond change re-runs ButtonState, so the double button can move between the shop
            // action and the purchase action.
            case OPCODE_GAME.MsgMyPlayerDateChanged: {
                    var msg = message as ClientInnerMsg;
                    var propeties = msg.Get<List<PLAYER_DATA>>("propties");
                    if (propeties != null && propeties.Contains(PLAYER_DATA.PpDiamond)) {
                        ButtonState();
                        diamondCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond);
                    }

                    if (propeties != null && propeties.Contains(PLAYER_DATA.PpCoin)) {
                        coinCount.text = GetValueHelper.Instance.GetValue((int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount);
                    }
                }
                break;
            // BaziPos is the revealed cube's position. On the normal path, Show starts first but
            // only resumes after its WaitUntil yields, so by then the resultText created below
            // exists for it to sort beneath.
            case OPCODE_GAME.MsgBaZiPlayEnd: {
                    isTransEnd = true;
                    var msg = message as ClientInnerMsg;
                    var pos = msg.Get<Vector3>("BaziPos");
                    if (!isClickLevelButton) {
                        StartCoroutine(Show(pos));
                        // Only one result label exists at a time; the previous one is destroyed
                        // before the next is made.
                        if (resultText != null) {
                            Destroy(resultText);
                        }
                        resultText = Instantiate(resultTextOrigin);
                        resultText.transform.SetParent(canvas);
                        resultText.transform.SetAsLastSibling();
                        resultText.transform.localScale = Vector3.one;
                        resultText.transform.position = resulTextTransForm.position;
                        resultText.transform.ResetZ();
                        Text text = resultText.transform.GetComponent<Text>();

                        // Incremented before the switch, so the first reveal uses case 1. Any
                        // reveal past the sixth keeps the prefab's own text.
                        baziIndex++;
                        switch (baziIndex) {
                            case 1:
                                text.text = Singleton<TextManager>.Instance["TXT_00659"];
                                break;
                            case 2:
                                text.text = Singleton<TextManager>.Instance["TXT_00660"];
                                break;
                            case 3:
                                text.text = Singleton<TextManager>.Instance["TXT_00661"];
                                break;
                            case 4:
                                text.text = Singleton<TextManager>.Instance["TXT_00662"];
                                break;
                            case 5:
                                text.text = Singleton<TextManager>.Instance["TXT_00663"];
                                break;
                            case 6:
                                text.text = Singleton<TextManager>.Instance["TXT_00664"];
                                break;

                        }
                    } else {
                        // Batch path: positions are collected until there is one per cube that was
                        // unclicked at leave. The double button is then locked, and
                        // ShowUnclickBaziReward waits for the matching rewards.
                        rewardPosList.Add(pos);
                        if (rewardPosList.Count == unOnclickBazi) {
                            doubleRewardButton.interactable = false;
                            StartCoroutine(ShowUnclickBaziReward());
                        }
                    }
                }
                break;
            // Stores the reward for a waiting Show and records the remaining ball count in index,
            // the label and DataCenter.
            case OPCODE_GAME.OpGetGameReward: {
                    var getGameReward = message as GetGameReward;
                    this.getGameReward = getGameReward;
                    index = getGameReward.RemianGdCount;
                    ballCountText.text = getGameReward.RemianGdCount.ToString();
                    Singleton<DataCenter>.Instance.ballCount = getGameReward.RemianGdCount;
                    // When the last ball is used during the GameReward guide step, a 2 second
                    // timer ends the guide and shows a prompt.
                    if (getGameReward.RemianGdCount <= 0 && Archive.GetGuidLevel() == GuidLevel.GameReward) {
                        Timer.Register(2, () => {
                            Archive.SetGuidLevel(GuidLevel.TaskGuidEnd);
                            PromptBox.Show(null, Singleton<TextManager>.Instance["TXT_01002"], null);
                        }, null, null, false, false, null);
                    }

                    // On the batch path, rewards are queued for ShowUnclickBaziReward instead of
                    // being consumed by Show.
                    if (isClickLevelButton) {
                        rewardList.Add(getGameReward);
                    }
                }
                break;
            // On success, pulses each grid entry in rewardCountList and doubles its count.
            // Batch-path rewards are not in that list and stay unchanged. The X2Image pulse is
            // restarted once per entry.
            case OPCODE_GAME.OpDoubleGameReward: {
                    var doubleGameRewardResult = message as DoubleGameRewardMsg;
                    if (doubleGameRewardResult.Succeeded) {
                        rewardText1.text = Singleton<TextManager>.Instance["TXT_00577"];
                        for (int i = 0; i < rewardCountList.Count; i++) {
                            X2Image.transform.DOScale(Vector3.one * 1.5f, time).OnComplete(() => {
                                X2Image.transform.DOScale(Vector3.one, time);
                            });
                            Image rewardImage = rewardCountList[i].transform.FindChildRecursive("RewardImage").GetComponent<Image>();
                            Text rewardText = rewardCountList[i].transform.FindChildRecursive("RewardCountText").GetComponent<Text>();
                            rewardImage.transform.DOScale(Vector3.one * 1.5f, time).OnComplete(() => {
                                rewardImage.transform.DOScale(Vector3.one, time);
                            });
                            string count = rewardText.text;
                            // Drops an "X" prefix from the shown count (the cube's reward shows a
                            // bare number) and doubles the rest. For example, "25" becomes "X50".
                            int rewardCount = int.Parse(count.TrimStart('X'));
                            rewardText.transform.DOScale(Vector3.one * 2.0f, time).OnComplete(() => {
                                rewardText.text = "X" + (rewardCount * 2);
                                rewardText.transform.DOScale(Vector3.one, time);
                            });
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Waits until as many rewards as positions have arrived, then places each reward at its cube
    /// position. These objects go straight onto the canvas, not the grid, and each one raises
    /// BaziCount. For example, with two cubes already shown (BaziCount 2), four more bring it to 6,
    /// which opens the result window.
    /// </summary>
    IEnumerator ShowUnclickBaziReward() {
        yield return new WaitUntil(() => {
            return rewardList.Count == unOnclickBazi;
        });
        for (int i = 0; i < rewardList.Count; i++) {
            GameObject rewardObject = Instantiate(this.rewardObject);
            ObjList.Add(rewardObject);
            BaziCount++;
            rewardObject.transform.SetParent(canvas);
            // First sibling, so the object draws behind the other canvas children.
            rewardObject.transform.SetAsFirstSibling();
            rewardObject.transform.localScale = Vector3.one * 1.4f;
            rewardObject.transform.position = rewardPosList[i];
            rewardObject.transform.ResetZ();
            Image rewardImage = rewardObject.transform.FindChildRecursive("RewardImage").GetComponent<Image>();
            Text rewardCountText = rewardObject.transform.FindChildRecursive("RewardCountText").GetComponent<Text>();
            rewardCountText.text = rewardList[i].RewardCount.ToString();
            Text name = rewardObject.transform.FindChildRecursive("RewardNameText").GetComponent<Text>();
            name.gameObject.SetActive(false);

            // The reward id's second index type picks the sprite. Chest icons are scaled to 0.2,
            // and an unknown type is logged and falls back to the coin sprite.
            ECSIndexes.Types.IndexType type = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(rewardList[i].RewardId).IndexType;
            switch (type) {
                case ECSIndexes.Types.IndexType.Coin:
                    rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/coin");
                    rewardImage.SetNativeSize();
                    rewardImage.transform.localScale = Vector3.one;
                    break;
                case ECSIndexes.Types.IndexType.Diamond:
                    rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/jewel");
                    rewardImage.SetNativeSize();
                    rewardImage.transform.localScale = Vector3.one;
                    break;
                case ECSIndexes.Types.IndexType.Skill:
                    int id = Singleton<ECSIndexHelper>.Instance.GetSecondIndex(rewardList[i].RewardId);
                    string iconPath = Singleton<SkillManager>.Instance.GetSkillById(id).getIconPath();
                    rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite(iconPath);
                    rewardImage.SetNativeSize();
                    rewardImage.transform.localScale = Vector3.one;
                    break;
                case ECSIndexes.Types.IndexType.Energy:
                    rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/Life");
                    rewardImage.SetNativeSize();
                    rewardImage.transform.localScale = Vector3.one;
                    break;
                case ECSIndexes.Types.IndexType.ChestDrop:
                    uint dropId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(rewardList[i].RewardId);
                    iconPath = ChestManager.Instance.GetIconFromLvId(dropId);
                    rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite(iconPath);
                    rewardImage.SetNativeSize();
                    rewardImage.transform.localScale = Vector3.one * 0.2f;
                    break;
                default:
                    UnityEngine.Debug.LogError(string.Format("GameReward Error RewardId {0}  Type {1}",rewardList[i].RewardId,type));
                    rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/coin");
                    rewardImage.SetNativeSize();
                    rewardImage.transform.localScale = Vector3.one;
                    rewardCountText.text = 512.ToString();
                    break;
            }

        }
        // Turns the cubes' CubeEventItemBind components back on after the batch display.
        for (int i = 0; i < baziList.Count; i++) {
            baziList[i].GetComponent<CubeEventItemBind>().enabled = true;
        }
    }

    /// <summary>
    /// Builds two copies of the reward: a hidden entry in the grid and a 1.4 scale copy at the
    /// cube's position. After 0.5 seconds the copy shrinks and flies to the grid entry over 1
    /// second, is destroyed, and the grid entry's children appear. If the reward is doubled, they
    /// pulse and show the doubled count.
    /// </summary>
    IEnumerator Show(Vector3 pos) {
        yield return new WaitUntil(() => {
            return getGameReward != null;
        });
        BaziCount++;
        GameObject rewardObject1 = Instantiate(rewardObject);
        ObjList.Add(rewardObject1);
        // Children stay hidden until the flying copy lands on this entry.
        for (int i = 0; i < rewardObject1.transform.childCount; i++) {
            rewardObject1.transform.GetChild(i).gameObject.SetActive(false);
        }
        rewardObject1.transform.SetParent(rewardGrid);
        rewardObject1.transform.localScale = Vector3.one;
        rewardObject1.transform.position = new Vector3(rewardObject1.transform.position.x, rewardObject1.transform.position.y, 0.0f);
        rewardObject1.transform.ResetZ();
        Image rewardImage1 = rewardObject1.transform.FindChildRecursive("RewardImage").GetComponent<Image>();
        Text rewardCountText1 = rewardObject1.transform.FindChildRecursive("RewardCountText").GetComponent<Text>();
        rewardCountText1.text = getGameReward.RewardCount.ToString();
        Text name = rewardObject1.transform.FindChildRecursive("RewardNameText").GetComponent<Text>();
        name.gameObject.SetActive(false);
        // Kept so a later successful double purchase can double this entry's count.
        rewardCountList.Add(rewardObject1);

        GameObject rewardObject2 = Instantiate(this.rewardObject);
        rewardObject2.transform.SetParent(canvas);
        rewardObject2.transform.position = pos;
        rewardObject2.transform.ResetZ();
        // Placed just below the result label in sibling order, so the label draws over the flying
        // copy.
        rewardObject2.transform.SetSiblingIndex(resultText.transform.GetSiblingIndex() - 1);
        rewardObject2.transform.localScale = Vector3.one * 1.4f;
        Image rewardImage = rewardObject2.transform.FindChildRecursive("RewardImage").GetComponent<Image>();
        Text rewardCountText = rewardObject2.transform.FindChildRecursive("RewardCountText").GetComponent<Text>();
        rewardCountText.text = getGameReward.RewardCount.ToString();
        Text name2 = rewardObject2.transform.FindChildRecursive("RewardNameText").GetComponent<Text>();
        name2.gameObject.SetActive(false);

        // Gives both copies the same sprite and name for the reward type. Chest icons are scaled
        // to 0.2, and a type not listed keeps the prefab's sprite.
        ECSIndexes.Types.IndexType type = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(getGameReward.RewardId).IndexType;
        if (type == ECSIndexes.Types.IndexType.Coin) {
            rewardImage1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/coin");
            rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/coin");
            name.text = Singleton<TextManager>.Instance["TXT_00034"];
            name2.text = Singleton<TextManager>.Instance["TXT_00034"];
            rewardImage1.SetNativeSize();
            rewardImage.SetNativeSize();
            rewardImage1.transform.localScale = Vector3.one;
            rewardImage.transform.localScale = Vector3.one;
        } else if (type == ECSIndexes.Types.IndexType.Diamond) {
            rewardImage1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/jewel");
            rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/jewel");
            name.text = Singleton<TextManager>.Instance["TXT_00035"];
            name2.text = Singleton<TextManager>.Instance["TXT_00035"];
            rewardImage1.SetNativeSize();
            rewardImage.SetNativeSize();
            rewardImage1.transform.localScale = Vector3.one;
            rewardImage.transform.localScale = Vector3.one;
        } else if (type == ECSIndexes.Types.IndexType.Skill) {
            int id = Singleton<ECSIndexHelper>.Instance.GetSecondIndex(getGameReward.RewardId);
            string iconPath = Singleton<SkillManager>.Instance.GetSkillById(id).getIconPath();
            rewardImage1.sprite = Singleton<SpritePool>.Instance.GetSprite(iconPath);
            rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite(iconPath);
            name.text = Singleton<TextManager>.Instance[Singleton<SkillManager>.Instance.GetServerSkill((uint)id).SkillData.Name];
            name2.text = Singleton<TextManager>.Instance[Singleton<SkillManager>.Instance.GetServerSkill((uint)id).SkillData.Name];
            rewardImage1.SetNativeSize();
            rewardImage.SetNativeSize();
            rewardImage1.transform.localScale = Vector3.one;
            rewardImage.transform.localScale = Vector3.one;
        } else if (type == ECSIndexes.Types.IndexType.Energy) {
            rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/Life");
            rewardImage1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/TargetReward/Life");
            name.text = Singleton<TextManager>.Instance["TXT_00030"];
            name2.text = Singleton<TextManager>.Instance["TXT_00030"];
            rewardImage1.SetNativeSize();
            rewardImage.SetNativeSize();
            rewardImage1.transform.localScale = Vector3.one;
            rewardImage.transform.localScale = Vector3.one;
        } else if (type == ECSIndexes.Types.IndexType.ChestDrop) {
            uint dropId = (uint)Singleton<ECSIndexHelper>.Instance.GetSecondIndex(getGameReward.RewardId);
            string iconPath = ChestManager.Instance.GetIconFromLvId(dropId);
            rewardImage.sprite = Singleton<SpritePool>.Instance.GetSprite(iconPath);
            rewardImage.SetNativeSize();
            rewardImage.transform.localScale = Vector3.one*0.2f;
            rewardImage1.sprite = Singleton<SpritePool>.Instance.GetSprite(iconPath);
            rewardImage1.SetNativeSize();
            rewardImage1.transform.localScale = Vector3.one*0.2f;
            name.text = Singleton<TextManager>.Instance["TXT_00030"];
            name2.text = Singleton<TextManager>.Instance["TXT_00030"];
        }

        // Copied into locals because getGameReward is set to null below, before the timer callback
        // runs.
        bool isdouble = getGameReward.IsDouble;
        int count = getGameReward.RewardCount;
        Timer.Register(0.5f, () => {
            rewardObject2.transform.DOScale(Vector3.one, 1f);
            rewardObject2.transform.DOMove(rewardObject1.transform.position, 1f, false).OnComplete(() => {
                Destroy(rewardObject2);
                for (int i = 0; i < rewardObject1.transform.childCount; i++) {
                    rewardObject1.transform.GetChild(i).gameObject.SetActive(true);
                }
                if (isdouble) {
                    X2Image.transform.DOScale(Vector3.one * 1.5f, time).OnComplete(() => {
                        X2Image.transform.DOScale(Vector3.one, time);
                    });
                    rewardImage1.transform.DOScale(Vector3.one * 1.5f, time).OnComplete(() => {
                        rewardImage1.transform.DOScale(Vector3.one, time);
                    });
                    rewardCountText1.transform.DOScale(Vector3.one * 2.0f, time).OnComplete(() => {
                        // For example, a count of 25 is shown as "X50".
                        rewardCountText1.text = "X" + count * 2;
                        rewardCountText1.transform.DOScale(Vector3.one, time);
                    });
                }
            });
        }, null, null, false, false, null);
        // A non-negative ExtraGdCount indexes ExtraCostDiamond, and that price is passed to every
        // cube's UseAllBall; a negative value skips this step.
        if (getGameReward.ExtraGdCount >= 0) {
            for (int i = 0; i < baziList.Count; i++) {
                int diamond = (int)Singleton<DataCenter>.Instance.myGameRewardConfig.ExtraCostDiamond[getGameReward.ExtraGdCount];
                baziList[i].transform.GetComponent<CubeEventItemBind>().UseAllBall(diamond);
            }
        }

        // Clearing the field makes the next Show wait for a fresh OpGetGameReward rather than
        // reuse this one.
        getGameReward = null;
        // Re-enables the cubes' CubeEventItemBind components and the leave button once this reveal
        // is set up.
        for (int i = 0; i < baziList.Count; i++) {
            baziList[i].GetComponent<CubeEventItemBind>().enabled = true;
        }
        leaveButton.enabled = true;
    }

    /// <summary>
    /// Sends the reward mail request, restores both players and the ball, and destroys the objects
    /// spawned by the cubes and by this view. It also resets the static flags, which outlive the
    /// view, and switches back to the player cameras and the UI camera.
    /// </summary>
    public override void OnLeave() {
        base.OnLeave();
        SendGameRewardMail sendGameRewardMail = new SendGameRewardMail {

        };
        Singleton<Game>.Instance.SendExternalMsg(sendGameRewardMail);

        Player.GetMyPlayer().GetModel().gameObject.SetActive(true);
        Player.GetOppPlayer().SetPosition(oppPosVec3);
        // Tells other listeners that the match view has closed.
        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgClosedMatchView);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        // The diamond objects and gold ball are owned by CubeEventItemBind statics and are cleared
        // here.
        if (CubeEventItemBind.diamondObjList.Count != 0) {
            for (int i = 0; i < CubeEventItemBind.diamondObjList.Count; i++) {
                Destroy(CubeEventItemBind.diamondObjList[i]);
            }
            CubeEventItemBind.diamondObjList.Clear();
        }
        if (resultText != null) {
            Destroy(resultText);
        }
        CubeEventItemBind.DestroyGoldBall();
        oppPlayer.Profile.BasicData = null;
        var msgNew = new LeagueGroupChangedMsg { };
        Singleton<Game>.Instance.SendExternalMsg(msgNew);

        // Rebuilds the ball model from the currently equipped ball part.
        Ball.GetBall().ChangeModel(EntityGenerator.Instance.BuildBall(
            EquipManager.Instance.GetEquipmentWithPart(Part.Ball).id), true);
        // Reset so the next reward screen starts in the normal, not doubled, state.
        isOnclickDouble = false;
        isClickLevelButton = false;
        Singleton<FlyABall>.Instance.Stop();
        if (t != null) {
            t.Cancel();
        }
        // Enables the player cameras and the UI camera in place of the back 3D camera used by this
        // screen.
        CameraManager.Instance.CloseAllCamera();
        CameraManager.Instance.SwitchCamera(new CameraManager.CameraType[] { CameraManager.CameraType.MyPlayerCamera, CameraManager.CameraType.OppPlayerCamera, CameraManager.CameraType.UICamera });
        if (scoreBoard != null) {
            scoreBoard.gameObject.SetActive(true);
        }
        if (ObjList.Count >= 0) {
            for (int i = 0; i < ObjList.Count; i++) {
                Destroy(ObjList[i]);
            }
            ObjList.Clear();
        }

        // Destroys the cube backdrop spawned in Intial.
        Destroy(targetGameObject);
    }

    /// <summary>
    /// Waits one frame before switching to the main view.
    /// </summary>
    IEnumerator SwitchView() {
        yield return null;
        Singleton<ViewManager>.Instance.SwitchView("Main/MainView", new object[0]);
    }

    /// <summary>
    /// Callback given to the result window; it leads back to the main view through SwitchView.
    /// </summary>
    void ShowAwardEnd() {
        StartCoroutine(SwitchView());
    }

}
