/*
 * Shows the post-match result window: OnOpen looks up its child widgets by name, fills in
 * localized labels, reads the fans, coin and points results from its parameters, and picks a win
 * or lose layout. On a loss it animates the lost coin and points counting down, and it offers ad
 * buttons that could restore them. Each ad button calls AdsManager.WatchVideo, whose success
 * callback requests a reward. The reward reply arrives later as OpAdsReward in ReciveMessage,
 * which starts a count-up coroutine on the matching text. The coin, fans and points fields, the
 * per-coroutine isEnd flags and restoreLose/isTry link these steps together, and OnClose reads the
 * last two to decide which follow-up messages to send.
 */
using System.Collections;
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class Win_Lose : UIWindowBase
{
    /// <summary>
    /// Read by TryAgain: when it is true and energy is out, TryAgain sets
    /// Win_Energy.isEnergyNotEnough, dispatches MsgEnterMatch and resets this flag to false.
    /// Because it is static, it carries over between window instances.
    /// </summary>
    public static bool isShowEnergy = false;

    private Image BG;

    private Text tipText_lose;
    private Text tipText_win;

    private Transform Lose;
    private Transform Win;

    private Text losePointsText;
    private Text losecoinText;

    private Text winPointsText;
    private Text winFansText;
    private Text wincoinText;

    private Button doubleCoinButton;
    private Button triplePointsButton;

    private Text triplePointsText;
    private Text doubleCoinText;

    private Button addPointsButton;
    private Button addCoinButton;

    private Button backButton;
    private Button nextButton;

    private Button backButton2;
    
    private Transform buttons;

    private ADOverPanel adOverPanel;

    /// <summary>
    /// Magnitudes of the parsed result values. Math.Abs turns a negative loss into a positive
    /// count, which the animations and the ad-button choice use.
    /// </summary>
    private int coin;
    private int fans;
    private int points;
    /// <summary>
    /// Set to true inside any ad button's success callback. When it is true, OnClose does not send
    /// LeagueGroupChangedMsg.
    /// </summary>
    private bool restoreLose = false;
    /// <summary>
    /// Set to true by TryAgain just before switching to MatchView, so that OnClose returns right
    /// after base.OnClose and skips its follow-up messages.
    /// </summary>
    private bool isTry = false;

    private static bool haveWatchVideo = false;

    /// <summary>
    /// Total duration in seconds of each count animation. For example, a value of 12 steps one unit
    /// every 0.33/12 ≈ 0.0275 s. Values above 30 use 30 steps of ceil(n/30) every 0.011 s.
    /// </summary>
    private float time = 0.33f;

    /// <summary>
    /// Marks a loss value that an ad can restore; 209/255 gives the red channel, with green and
    /// blue at zero.
    /// </summary>
    private Color red = new Color(209f / 255f, 0f, 0f);

    /// <summary>
    /// Each counting coroutine loops until its own flag is set: Increase01 uses isEnd, Increase02
    /// isEnd1, Decrease01 isEnd2 and Decrease02 isEnd3. Nothing shown clears them, so a second
    /// coroutine that uses an already-set flag exits without stepping.
    /// </summary>
    private bool isEnd;
    private bool isEnd1;
    private bool isEnd2;
    private bool isEnd3;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        // FindChildRecursive looks up children by exact name, so these strings must match the
        // prefab hierarchy, including "TipText _win" with its space.
        BG = transform.FindChildRecursive("BG").GetComponent<Image>();

        buttons = transform.FindChildRecursive("Buttons");

        Lose = transform.FindChildRecursive("Lose");
        Win = transform.FindChildRecursive("Win");
        doubleCoinButton = transform.FindChildRecursive("DoubleCoinButton").GetComponent<Button>();
        triplePointsButton = transform.FindChildRecursive("TriplePointsButton").GetComponent<Button>();

        doubleCoinText = transform.FindChildRecursive("DoubleCoinText").GetComponent<Text>();
        triplePointsText = transform.FindChildRecursive("TriplePointsText").GetComponent<Text>();
        doubleCoinText.text = Singleton<TextManager>.Instance["TXT_01012"];
        triplePointsText.text = Singleton<TextManager>.Instance["TXT_00320"] + " x2";

        tipText_lose = transform.FindChildRecursive("TipText").GetComponent<Text>();
        tipText_win = transform.FindChildRecursive("TipText _win").GetComponent<Text>();
        tipText_lose.text = Singleton<TextManager>.Instance["TXT_01014"];
        tipText_win.text = Singleton<TextManager>.Instance["TXT_01013"];

        losePointsText = transform.FindChildRecursive("LosePointsText").GetComponent<Text>();
        losecoinText = transform.FindChildRecursive("LoseCoinText").GetComponent<Text>();

        winPointsText = transform.FindChildRecursive("WinPointsText").GetComponent<Text>();
        winFansText = transform.FindChildRecursive("WinFansText").GetComponent<Text>();
        wincoinText = transform.FindChildRecursive("WinCoinText").GetComponent<Text>();

        addPointsButton = transform.FindChildRecursive("AddPointsButton").GetComponent<Button>();
        addCoinButton = transform.FindChildRecursive("AddCoinButton").GetComponent<Button>();

        backButton = transform.FindChildRecursive("BackButton").GetComponent<Button>();
        nextButton = transform.FindChildRecursive("NextButton").GetComponent<Button>();
        backButton2 = transform.FindChildRecursive("BackButton2").GetComponent<Button>();

        addPointsButton.transform.FindChildRecursive("AddPointsBtnText").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00676"];
        addCoinButton.transform.FindChildRecursive("AddCoinBtnText").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00677"];
        backButton.transform.FindChildRecursive("BackText").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00678"];
        nextButton.transform.FindChildRecursive("NextText").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00679"];
        backButton2.transform.FindChildRecursive("BackText2").GetComponent<Text>().text = Singleton<TextManager>.Instance["TXT_00678"];

        // The parameters are read as [0] fans, [1] coin and [2] points, so a non-empty array needs
        // at least three entries. Both the lose and the win texts get the same coin and points
        // values, and only one panel is shown later. With no parameters, the texts keep their
        // prefab values, and the later int.Parse calls read those.
        if (paras.Length > 0)
        {
            losecoinText.text = paras[1].ToString();
            losePointsText.text = paras[2].ToString();

            winFansText.text = paras[0].ToString();
            wincoinText.text = paras[1].ToString();
            winPointsText.text = paras[2].ToString();
        }

        backButton.onClick.AddListener(Back);
        nextButton.onClick.AddListener(TryAgain);
        backButton2.onClick.AddListener(Back);

        // If fans already meet the requirement of the stadium at index MaxStaNum, or the archive's
        // fans-enough flag is not set, only the single backButton2 is shown. Otherwise both Back
        // and Next (try again) are shown.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans >= Singleton<DataCenter>.Instance.AllStadiumsData.Stadiums[Singleton<DataCenter>.Instance.MaxStaNum].FansRequirement || !Archive.GetFansEnough())
        {
            backButton.gameObject.SetActive(false);
            nextButton.gameObject.SetActive(false);
            backButton2.gameObject.SetActive(true);
        }
        else
        {
            backButton.gameObject.SetActive(true);
            nextButton.gameObject.SetActive(true);
            backButton2.gameObject.SetActive(false);
        }

        // This check runs after the button choice above, so the open on which fans first pass 500
        // still shows only backButton2. Later opens see the saved flag.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Fans > 500 && !Archive.GetFansEnough())
        {
            Archive.SetFansEnough(1);
        }

        // These parse the text that was just filled in, so a non-numeric parameter throws here.
        coin = Mathf.Abs(int.Parse(losecoinText.text));
        fans = Mathf.Abs(int.Parse(winFansText.text));
        points = Mathf.Abs(int.Parse(losePointsText.text));

        // The four ad buttons share a pattern. The success callback marks restoreLose, requests
        // the reward for its own ad id and makes the button non-interactable so it cannot be used
        // twice. The reward itself is applied only when OpAdsReward reaches ReciveMessage.
        doubleCoinButton.onClick.AddListener(delegate ()
        {
            Singleton<AdsManager>.Instance.WatchVideo(delegate
            {
                restoreLose = true;
                Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.MatchRewardDoubleCoinAdsId);
                doubleCoinButton.interactable = false;
            }, null, null, 10000);
        });

        triplePointsButton.onClick.AddListener(delegate ()
        {
            Singleton<AdsManager>.Instance.WatchVideo(delegate
            {
                restoreLose = true;
                Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.MatchRewardTriplePointsAdsId);
                triplePointsButton.interactable = false;
            }, null, null, 10000);
        });

        addCoinButton.onClick.AddListener(delegate ()
        {
            Singleton<AdsManager>.Instance.WatchVideo(delegate
            {
                restoreLose = true;
                Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.MatchRewardCoinAdsId);
                addCoinButton.interactable = false;
            }, null, null, 10000);
        });

        addPointsButton.onClick.AddListener(delegate ()
        {
            Singleton<AdsManager>.Instance.WatchVideo(delegate
            {
                restoreLose = true;
                Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.MatchRewardPointsAdsId);
                addPointsButton.interactable = false;
            }, null, null, 10000);
        });

        if (Singleton<Game>.Instance.WinGame)
        {
            Win.gameObject.SetActive(true);
            Lose.gameObject.SetActive(false);
            tipText_win.gameObject.SetActive(true);
            tipText_lose.gameObject.SetActive(false);

            BG.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Matchmaking/bg_win");

            // With nothing earned, there is nothing for the add buttons to restore, so both are
            // hidden.
            if (coin == 0 && points == 0)
            {
                AddPointsDisable();
                AddCoinDisable();
            }
        }
        else
        {
            tipText_win.gameObject.SetActive(false);
            tipText_lose.gameObject.SetActive(true);

            BG.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Matchmaking/bg_lose");

            Win.gameObject.SetActive(false);
            Lose.gameObject.SetActive(true);

            // On a loss, only one add button is offered. The value it would restore is shown in
            // red and the other in black. Random.Range(0, 2) on ints returns 0 or 1, so a loss of
            // both coin and points is a 50/50 pick.
            if (coin == 0 && points == 0)
            {
                losecoinText.color = Color.black;
                losePointsText.color = Color.black;

                AddPointsDisable();
                AddCoinDisable();
            }
            else if (coin == 0 && points != 0)
            {
                losecoinText.color = Color.black;
                losePointsText.color = red;

                addCoinButton.gameObject.SetActive(false);
                addPointsButton.gameObject.SetActive(true);
            }
            else if (points == 0 && coin != 0)
            {
                losecoinText.color = red;
                losePointsText.color = Color.black;

                addPointsButton.gameObject.SetActive(false);
                addCoinButton.gameObject.SetActive(true);
            }
            else
            {
                int num = UnityEngine.Random.Range(0, 2);
                if (num == 0)
                {
                    losecoinText.color = red;
                    losePointsText.color = Color.black;

                    addPointsButton.gameObject.SetActive(false);
                    addCoinButton.gameObject.SetActive(true);
                }
                else
                {
                    losecoinText.color = Color.black;
                    losePointsText.color = red;

                    addCoinButton.gameObject.SetActive(false);
                    addPointsButton.gameObject.SetActive(true);
                }
            }


            // The loss counts down visibly: the text starts at -1 and Decrease01 steps it to
            // -points. Back/Next and the add button stay disabled until the animation ends. For
            // example, with points = 90 the step is ceil(90/30) = 3 every 0.011 s: -4, -7 and so
            // on, reaching -91 after 30 steps, which is clamped to -90.
            if (points != 0)
            {
                backButton.interactable = false;
                nextButton.interactable = false;
                addPointsButton.GetComponent<UIFlowLight>().Disable();
                addPointsButton.interactable = false;
                losePointsText.text = (-1).ToString();
                losePointsText.color = red;
                StartCoroutine(Decrease01(losePointsText, -points, addPointsButton));
            }

            // This can run at the same time as the points animation. Each coroutine re-enables
            // Back/Next when it finishes, so those buttons become interactable as soon as the
            // shorter animation ends.
            if (coin != 0)
            {
                backButton.interactable = false;
                nextButton.interactable = false;
                addCoinButton.GetComponent<UIFlowLight>().Disable();
                addCoinButton.interactable = false;
                losecoinText.text = (-1).ToString();
                losecoinText.color = red;
                StartCoroutine(Decrease02(losecoinText, -coin, addCoinButton));
            }
        }

        // During the match tutorial, a finger guide points at backButton. Its callback,
        // BackAction, is empty.
        if (!GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial") && Archive.GetGuidLevel() == GuidLevel.MatchGuide)//比赛引导弹窗上的“返回”按钮
        {
            FingerGuid.Show(backButton.GetComponent<RectTransform>(), BackAction, FingerGuid.MyDirection.down, true);
        }

        // These checks run after the win/lose layout and can hide buttons that were shown above
        // once an ad id has no remaining count. The add-points button is gated here by the fans ad
        // id's count.
        if (Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.MatchRewardCoinAdsId) == 0)
        {
            addCoinButton.gameObject.SetActive(false);
        }

        if (Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.MatchRewardFansAdsId) == 0)
        {
            addPointsButton.gameObject.SetActive(false);
        }

        // When both ads still have remaining counts, a random pick shows at most one of the two
        // buttons, and only if the matching amount is nonzero. Otherwise, only the exhausted
        // buttons are hidden, and the other keeps its prefab active state.
        if (Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.MatchRewardDoubleCoinAdsId) != 0 && Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.MatchRewardTriplePointsAdsId) != 0)
        {
            int num = UnityEngine.Random.Range(0, 2);
            doubleCoinButton.gameObject.SetActive((num == 0) && coin != 0);
            triplePointsButton.gameObject.SetActive((num != 0) && points != 0);
        }
        else
        {
            if (Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.MatchRewardDoubleCoinAdsId) == 0)
            {
                doubleCoinButton.gameObject.SetActive(false);
            }

            if (Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.MatchRewardTriplePointsAdsId) == 0)
            {
                triplePointsButton.gameObject.SetActive(false);
            }
        }

        // The whole Buttons container is hidden only when both the coin and the fans ad ids have
        // no remaining count.
        if (Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.MatchRewardCoinAdsId) == 0 && Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.MatchRewardFansAdsId) == 0)
        {
            buttons.gameObject.SetActive(false);
        }
    }

    void BackAction()
    {
    }

    void Back()
    {
        Singleton<ViewManager>.Instance.SwitchView("Main/MainView");
    }


    public override bool EnabledBlock { get { return false; } }

    /// <summary>
    /// Unless a retry started, closing marks VC_Result.haveBack and then dispatches
    /// MsgClosedMatchView. LeagueGroupChangedMsg is sent before that only if no ad reward was
    /// requested.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();

        if (isTry)
        {
            return;
        }

        VC_Result.haveBack = true;

        if (!restoreLose)
        {
            LeagueGroupChangedMsg msg = new LeagueGroupChangedMsg();
            Game.Instance.SendExternalMsg(msg);
        }

        ClientInnerMsg innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgClosedMatchView);
        MessageDispatcher.Instance.DispatchMessage(innerMsg);
    }

    /// <summary>
    /// Resetting isTry first means a retry that stops at the coin or energy check does not suppress
    /// OnClose's messages. isTry becomes true only on the branch that actually re-enters a match.
    /// </summary>
    void TryAgain()
    {
        isTry = false;
        // CoinCount is cast to long before comparing it with the entry fee.
        if ((long)DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount < DataCenter.Instance.enterFee)
        {
            MessageBox.ShowAlertBox(Singleton<TextManager>.Instance["TXT_00175"], "Warn");
        }
        else
        {
            // With no energy, the code either re-dispatches MsgEnterMatch once (when isShowEnergy
            // is set) or opens the energy window.
            if (DataCenter.Instance.MyPlayerMsg.BasicData.Energy <= 0)
            {
                if (isShowEnergy)
                {
                    Win_Energy.isEnergyNotEnough = true;
                    ClientInnerMsg innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgEnterMatch);
                    MessageDispatcher.Instance.DispatchMessage(innerMsg);
                    isShowEnergy = false;
                }
                else
                {
                    Singleton<ViewManager>.Instance.OpenWindow("Enerngy/Win_Energy", false, true);
                }
            }
            else
            {
                // Sends the stadium request, then switches to MatchView. isTry is set between the
                // two so the close that comes with the view switch skips OnClose's messages.
                HandleStadiumsMsg msg = new HandleStadiumsMsg();
                msg.StadiumId = (uint)DataCenter.Instance.enterStadiumId;
                Game.Instance.SendExternalMsg(msg);
                isTry = true;
                Singleton<ViewManager>.Instance.SwitchView("GameCore/MatchView", "Back3DCamera");
            }
        }
    }

    /// <summary>
    /// Counts a negative value up toward 0, then clamps at 0, turns the text black and re-enables
    /// Back/Next. For example, with coin = 45 the text starts at -45 and steps by ceil(45/30) = 2:
    /// after 23 steps it reaches 1, which is clamped to 0.
    /// </summary>
    IEnumerator Increase01(Text text, int num)
    {
        float shutDownTime = 0;
        int addNum = 0;
        if (num <= 30)
        {
            shutDownTime = time / num;
            addNum = 1;
        }
        else
        {
            shutDownTime = time / 30;
            addNum = Mathf.CeilToInt(num / 30f);
        }

        // The step count comes only from num, while the end test compares with 0. The starting
        // value is whatever the text holds when the coroutine starts.
        while (!isEnd)
        {
            yield return new WaitForSeconds(shutDownTime);

            text.text = (int.Parse(text.text) + addNum).ToString();
            if (int.Parse(text.text) >= 0)
            {
                text.text = (0).ToString();
                text.color = Color.black;
                isEnd = true;
                backButton.interactable = true;
                nextButton.interactable = true;
            }
        }
    }

    /// <summary>
    /// Counts the text up to num and clamps there. For example, doubling a win coin of 40 targets
    /// 80 with step ceil(80/30) = 3: 40 + 3×14 = 82, which is clamped to 80 after 14 steps.
    /// </summary>
    IEnumerator Increase02(Text text, int num)
    {
        float shutDownTime = 0;
        int addNum = 0;
        if (num <= 30)
        {
            shutDownTime = time / num;
            addNum = 1;
        }
        else
        {
            shutDownTime = time / 30;
            addNum = Mathf.CeilToInt(num / 30f);
        }

        while (!isEnd1)
        {
            yield return new WaitForSeconds(shutDownTime);

            text.text = (int.Parse(text.text) + addNum).ToString();
            if (int.Parse(text.text) >= num)
            {
                text.text = (num).ToString();
                isEnd1 = true;
                backButton.interactable = true;
                nextButton.interactable = true;
            }
        }
    }

    /// <summary>
    /// Counts the text down to the negative target num, clamps there, then re-enables Back/Next and
    /// restores the button's flow light and interactivity.
    /// </summary>
    IEnumerator Decrease01(Text text, int num, Button btn)
    {
        float shutDownTime = 0;
        int addNum = 0;
        if (Mathf.Abs(num) <= 30)
        {
            shutDownTime = time / Mathf.Abs(num);
            addNum = 1;
        }
        else
        {
            shutDownTime = time / 30;
            addNum = Mathf.CeilToInt(Mathf.Abs(num) / 30f);
        }
        while (!isEnd2)
        {
            yield return new WaitForSeconds(shutDownTime);

            text.text = (int.Parse(text.text) - addNum).ToString();
            if (int.Parse(text.text) <= num)
            {
                text.text = num.ToString();
                isEnd2 = true;
                backButton.interactable = true;
                nextButton.interactable = true;
                btn.GetComponent<UIFlowLight>().Enable();
                btn.interactable = true;                
            }
        }
    }

    /// <summary>
    /// Same as Decrease01 but tracked by isEnd3, so the coin and points countdowns can run side by
    /// side without ending each other.
    /// </summary>
    IEnumerator Decrease02(Text text, int num, Button btn)
    {
        float shutDownTime = 0;
        int addNum = 0;
        if (Mathf.Abs(num) <= 30)
        {
            shutDownTime = time / Mathf.Abs(num);
            addNum = 1;
        }
        else
        {
            shutDownTime = time / 30;
            addNum = Mathf.CeilToInt(Mathf.Abs(num) / 30f);
        }
        while (!isEnd3)
        {
            yield return new WaitForSeconds(shutDownTime);

            text.text = (int.Parse(text.text) - addNum).ToString();
            if (int.Parse(text.text) <= num)
            {
                text.text = num.ToString();
                isEnd3 = true;
                backButton.interactable = true;
                nextButton.interactable = true;
                btn.GetComponent<UIFlowLight>().Enable();
                btn.interactable = true;
            }
        }
    }

    /// <summary>
    /// Applies ad rewards requested by the button callbacks. OpAdsReward messages are routed by
    /// AdsId, and other opcodes are ignored here.
    /// </summary>
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpAdsReward:
                AdsReward reward = message as AdsReward;
                switch (reward.AdsId)
                {
                    case AdsManager.MatchRewardCoinAdsId:
                        // Starts from the -coin shown after the countdown and counts back up to 0.
                        StartCoroutine(Increase01(losecoinText, coin));
                        AddCoinDisable();
                        break;
                    case AdsManager.MatchRewardFansAdsId:
                        // The fans reward changes nothing in this window.
                        break;
                    case AdsManager.MatchRewardDoubleCoinAdsId:
                        // The target is twice the win coin currently shown, so the text counts
                        // from its current value up to double.
                        int numWinCoin = int.Parse(wincoinText.text) * 2;
                        StartCoroutine(Increase02(wincoinText, numWinCoin));
                        DoubleCoinDisable();
                        break;
                    case AdsManager.MatchRewardTriplePointsAdsId:
                        // This targets twice the current win points.
                        int numPoints = int.Parse(winPointsText.text) * 2;
                        StartCoroutine(Increase02(winPointsText, numPoints));
                        TriplePointsDisable();
                        break;
                    case AdsManager.MatchRewardPointsAdsId:
                        // The current lose-points text, after its countdown, is negative, and that
                        // value is passed as num to Increase01.
                        int numlosepoints = int.Parse(losePointsText.text);
                        StartCoroutine(Increase01(losePointsText, numlosepoints));
                        AddPointsDisable();
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// These helpers hide the button entirely rather than make it non-interactable.
    /// </summary>
    void AddCoinDisable()
    {
        addCoinButton.gameObject.SetActive(false);
    }

    void DoubleCoinDisable()
    {
        doubleCoinButton.gameObject.SetActive(false);
    }

    void TriplePointsDisable()
    {
        triplePointsButton.gameObject.SetActive(false);
    }

    void AddPointsDisable()
    {
        addPointsButton.gameObject.SetActive(false);
    }
}
