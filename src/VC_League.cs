/*
 * Shows the player's league group as a ranked scroll list with promotion and relegation dividers,
 * a league name and icon, and a countdown, and animates the player's own row from the last known
 * rank to the current one. Intial hides the view, Initial wires the UI and starts a one-second
 * countdown timer, and the Load coroutine waits for DataCenter data before LoadPlayerMsg builds
 * the rows. Once rows exist, OnRenderUpdate centres the list once and, if the two ranks differ and
 * no guide window was opened, starts LeagueResultAniOne, which runs changeRankValue and chains to
 * LeagueResultAniSec and then LeagueResultAniThird. That last stage syncs the stored ranks and
 * rebuilds the list from current data. OnLeave returns pooled rows, destroys dividers and cancels
 * both timers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using DG.Tweening;
using Google.Protobuf;
using Pk2Proto;
using SGF.Unity;
using UnityEngine;
using UnityEngine.UI;

public class VC_League : ViewComponetBase
{
    /// <summary>
    /// Reset to false in Intial and set to true just before the group button switches to the weekly
    /// result view.
    /// </summary>
    public static bool OpenningLeague;
    /// <summary>
    /// Zone tag given to each row as LoadPlayerMsg walks the list: QZUp until the promotion
    /// divider, QZ after it, QZDown after the relegation divider.
    /// </summary>
    private QualificationZoneType QZType;

    private RectTransform leaguePlayerContent;
    private ScrollRect leagueScrollRect;
    private Transform leagueObj;

    private Button leagueGroupBtn;
    private Text remainTime;
    private Text viewGroupText;
    [SerializeField]
    private Image LeagueIconImage;
    private Text leagueDesc;
    private Text leagueNameText;
    /// <summary>
    /// Used as the ObjectPool key for both Pop in LoadPlayerMsg and Push in OnLeave, so the two
    /// must stay the same.
    /// </summary>
    public static string leaguePlayerItemPath = "UIPrefab/ViewComponet/LeaguePlayerItem";
    private string qualificationZoneUpPath = "UIPrefab/ViewComponet/QualificationZoneUp";
    private string qualificationZoneDownPath = "UIPrefab/ViewComponet/QualificationZoneDown";
    private string leagueNoPlayerItemPath = "UIPrefab/ViewComponet/LeagueNoPlayerItem";
    private const string leaguePath = "DataDesign/League";

    private Text rankText;
    private Text playerText;
    private Text countryText;
    private Text fansText;
    private Text rewardText;
    private GameObject redTip;

    /// <summary>
    /// Rank recorded the last time results were shown (DataCenter.LastPlayerRank); the rank
    /// animation starts from this row.
    /// </summary>
    private int beforeRankNum;
    /// <summary>
    /// Current rank from DataCenter; when it differs from beforeRankNum, the move animation plays.
    /// </summary>
    private int laterRankNum;
    /// <summary>
    /// Seconds Load waits after reading the ranks before it builds the rows.
    /// </summary>
    public static float delayTime = 1f;
    private GameObject leagueNoPlayerItem;

    /// <summary>
    /// Promotion dividers created by LoadPlayerMsg, kept so the next rebuild or OnLeave can destroy
    /// them.
    /// </summary>
    private List<GameObject> zoneUp = new List<GameObject>();
    private List<GameObject> leaguePlayeItems = new List<GameObject>();
    private List<GameObject> zoneDown = new List<GameObject>();
    private List<GameObject> leagueNoPlayer = new List<GameObject>();

    /// <summary>
    /// Coroutines that OnLeave stops; only the Load run and the rank counter are added to it.
    /// </summary>
    private List<Coroutine> coroutineList = new List<Coroutine>();
    private List<GameObject> playerList = new List<GameObject>();
    private GameObject qualificationZoneUp;
    private GameObject qualificationZoneDown;
    private Button instructionButton;

    private bool isIntial;
    private Timer timer;
    private bool toShowGuide=false;

    /// <summary>
    /// Normalised scroll target worked out in LeagueResultAniOne for the move animation.
    /// </summary>
    private float endPos = -1;

    /// <summary>
    /// Entry point: the view starts hidden and is shown by Load, either on the Monday break path or
    /// through the punch effect after the rows are built.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        this.gameObject.SetActive(false);
        Initial();
        OpenningLeague = false;
        // Run through MonoHelper and recorded so OnLeave can stop it if the view is left mid-load.
        var co = MonoHelper.StartCoroutine(Load());
        coroutineList.Add(co);
    }

    private void Initial()
    {
        instructionButton = transform.FindChildRecursive("InstructionButton").GetComponent<Button>();
        // Cleared first so repeated initialisation leaves one listener on the instruction button.
        instructionButton.onClick.RemoveAllListeners();
        instructionButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.OpenWindow("League/LeagueInstructionWindow");
        });
        // These three are prefabs, cloned later with Instantiate; player rows come from the object
        // pool instead.
        this.leagueNoPlayerItem = ResourceManager.Instance.Load<GameObject>(this.leagueNoPlayerItemPath);
        this.qualificationZoneUp = ResourceManager.Instance.Load<GameObject>(this.qualificationZoneUpPath);
        this.qualificationZoneDown = ResourceManager.Instance.Load<GameObject>(this.qualificationZoneDownPath);

        rankText = transform.FindChildRecursive("RankText").GetComponent<Text>();
        playerText = transform.FindChildRecursive("PlayerText").GetComponent<Text>();
        countryText = transform.FindChildRecursive("CountryText").GetComponent<Text>();
        fansText = transform.FindChildRecursive("FansText").GetComponent<Text>();
        rewardText = transform.FindChildRecursive("RewadText").GetComponent<Text>();
        // The description text sits beside the column header row, so it is found two parents above
        // rankText.
        leagueDesc = rankText.transform.parent.parent.FindChildRecursive("LeagueDesc").GetComponent<Text>();

        rankText.text = (string)Singleton<TextManager>.Instance["TXT_00303"];
        playerText.text = (string)Singleton<TextManager>.Instance["TXT_00317"];
        countryText.text = (string)Singleton<TextManager>.Instance["TXT_00318"];
        fansText.text = (string)Singleton<TextManager>.Instance["TXT_00320"];
        rewardText.text = (string)Singleton<TextManager>.Instance["TXT_00321"];

        redTip = transform.FindChildRecursive("RedTip").gameObject;

        leagueScrollRect = transform.FindChildRecursive("LeagueScrollView").GetComponent<ScrollRect>();
        leaguePlayerContent = leagueScrollRect.transform.FindChildRecursive("LeaguePlayerContent").GetComponent<RectTransform>();
        leagueGroupBtn = transform.FindChildRecursive("GroupBtn").GetComponent<Button>();
        leagueObj = transform.FindChildRecursive("VC_League");

        leagueNameText = transform.FindChildRecursive("LeagueNameText").GetComponent<Text>();

        viewGroupText = transform.FindChildRecursive("ViewGroupText").GetComponent<Text>();
        viewGroupText.text = (string)Singleton<TextManager>.Instance["TXT_00295"];
        remainTime = transform.FindChildRecursive("RemainTime").GetComponent<Text>();

        // Marks the league as opened before switching, so the result view can read OpenningLeague.
        leagueGroupBtn.onClick.AddListener(() =>
        {
            OpenningLeague = true;
            Singleton<ViewManager>.Instance.SwitchView("League/WeekLeagueResultView4");
        });

        // OnRenderUpdate does nothing until this is set.
        this.isIntial = true;
        // Calls ShowRemainTime every second; OnLeave cancels it.
        timer = Timer.Register(1f, ShowRemainTime, null, null, true);

        redTip.SetActive(false);

        // Lights the red tip if any reward level at or below MaxLeagueLv is still unclaimed,
        // ignoring level 1. Example: with MaxLeagueLv 3 and level 2 not yet claimed, the tip shows
        // and the loop stops at the first match.
        for (int i = 0; i < Singleton<DataCenter>.Instance.leagueLvRewardItems.Count; i++)
        {
            if (Singleton<DataCenter>.Instance.MaxLeagueLv >= (long) Singleton<DataCenter>.Instance.leagueLvRewardItems[i].LeagueLv
                && !Singleton<DataCenter>.Instance.leagueLvRewardItems[i].Getted
                && Singleton<DataCenter>.Instance.leagueLvRewardItems[i].LeagueLv != 1)
            {
                redTip.SetActive(true);
                break;
            }
        }
    }

    /// <summary>
    /// Points a finger guide at the group button and records ShowLeagueGroupGuid as the guide level
    /// once it is done. Called when the prompt opened by MsgGuidEnterRanking closes.
    /// </summary>
    private void GuidEnd()
    {
        FingerGuid.Show(leagueGroupBtn.GetComponent<RectTransform>(), () =>
        {
            Archive.SetGuidLevel(GuidLevel.ShowLeagueGroupGuid);
        }, FingerGuid.MyDirection.down, true, null);
    }

    public DataSet leagueData;

    public bool isLoaded;

    /// <summary>
    /// Keeps an input-blocking window open from start to finish, then fills the name and icon,
    /// picks which player list to show, and opens a first-entry window if the guide or a settlement
    /// image is pending.
    /// </summary>
    private IEnumerator Load()
    {
        Singleton<ViewManager>.Instance.OpenWindow("EmptyBlockWindow");

        // playerLeagueLevel stays 0 until league data has arrived, so nothing below runs before
        // then.
        yield return new WaitUntil(() => Singleton<DataCenter>.Instance.playerLeagueLevel != 0);

        leagueData = ReadExcel.GameReadExcel(leaguePath);

        int rows = (int)leagueData.Tables[0].Rows.Count;
        int row = -1;
        // Row 0 is skipped, and rows whose first cell is not an integer are ignored. The match is
        // made on currentLeagueLv, while the rows are built from playerLeagueLevel.
        for (int i = 1; i < rows; i++)
        {
            int id = -1;
            if (!int.TryParse(leagueData.Tables[0].Rows[i][0].ToString(), out id))
                continue;
            if (Singleton<DataCenter>.Instance.currentLeagueLv == id)
            {
                row = i;
                break;
            }
        }
        // Column 1 holds a text key for the league name, and column 14 holds the icon sprite name
        // under UI/LeagueIcon.
        leagueNameText.text = Singleton<TextManager>.Instance[leagueData.Tables[0].Rows[row][1].ToString()];
        LeagueIconImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/LeagueIcon/"+ leagueData.Tables[0].Rows[row][14].ToString());
        // Level 1 always shows the ranking header. Other levels treat a UTC Monday as the break
        // day.
        if (Singleton<DataCenter>.Instance.playerLeagueLevel == 1)
        {
            rankText.transform.parent.gameObject.SetActive(true);
            leagueDesc.gameObject.SetActive(false);
        }
        else
        {
            // Break path: shows the countdown instead of the table, reveals the view and ends
            // early, so no rows are built, isLoaded stays false and OnRenderUpdate never starts
            // the animation.
            if (LeagueStoped())
            {
                rankText.transform.parent.gameObject.SetActive(false);
                leagueDesc.gameObject.SetActive(true);
                // Time left until UTC midnight. Example: at 22:30:15 this gives 1 h 29 m 45 s; at
                // second 0 the seconds part reads 60.
                leagueDesc.text = string.Format((string)Singleton<TextManager>.Instance["TXT_01039"], DateTimeHelper.GetTimeStr(23 - DateTime.UtcNow.Hour, 59 - DateTime.UtcNow.Minute, 60 - DateTime.UtcNow.Second));
                this.gameObject.SetActive(true);
                Singleton<ViewManager>.Instance.CloseWindow("EmptyBlockWindow");
                yield break;
            }
            else
            {
                rankText.transform.parent.gameObject.SetActive(true);
                leagueDesc.gameObject.SetActive(false);
            }
        }
        beforeRankNum = Singleton<DataCenter>.Instance.LastPlayerRank;
        laterRankNum = Singleton<DataCenter>.Instance.CurrentPlayerRank;

        yield return new WaitForSeconds(delayTime);
        // With equal ranks the current group is shown directly. Otherwise the previous result list
        // is shown, so the player's row starts at its old position for the animation.
        if (beforeRankNum == laterRankNum)
        {
            LoadPlayerMsg(Singleton<DataCenter>.Instance.playerLeagueLevel, Singleton<DataCenter>.Instance.leagueGroupDataList);
        }
        else
        {
            LoadPlayerMsg(Singleton<DataCenter>.Instance.playerLeagueLevel, Singleton<DataCenter>.Instance.lastResultDataList);
        }
        yield return null;
        Singleton<ViewManager>.Instance.CloseWindow("EmptyBlockWindow");
        this.gameObject.DoPunch(0.15f);
        // Opening either first-entry window sets toShowGuide, which stops OnRenderUpdate from
        // starting the rank animation behind it.
        if (Archive.GetGuidLevel() == GuidLevel.ShowLeagueGuid)
        {
            Singleton<ViewManager>.Instance.OpenWindow("League/Win_FirstEnterLeague", false, "guide");
            toShowGuide = true;
        }           
        else if (Archive.GetNeedShowLeagueImage() == 1)
        {
            Singleton<ViewManager>.Instance.OpenWindow("League/Win_FirstEnterLeague", false, "settled");
            toShowGuide = true;
        }
        else
            toShowGuide = false;

    }

    /// <summary>
    /// Rebuilds the whole list: destroys old dividers and placeholders, re-reads the sheet, then
    /// for each player finds the sheet row for leagueID and inserts dividers at the cut points
    /// before popping a pooled row. Rows before the promotion cut are tagged QZUp, rows after it
    /// QZ, and rows from the relegation cut on QZDown.
    /// </summary>
    private void LoadPlayerMsg(int leagueID, List<LeagueSameOfGroupPlayerData> playerDataList)
    {
        if (zoneUp.Count > 0)
        {
            zoneUp.ForEach(s =>
            {
                UnityEngine.Object.Destroy(s.gameObject);
            });
            zoneUp.Clear();
        }
        if (zoneDown.Count > 0)
        {
            zoneDown.ForEach(s =>
            {
                UnityEngine.Object.Destroy(s.gameObject);
            });
            zoneDown.Clear();
        }
        if (leagueNoPlayer.Count > 0)
        {
            leagueNoPlayer.ForEach(s =>
            {
                UnityEngine.Object.Destroy(s.gameObject);
            });
            leagueNoPlayer.Clear();
        }
        if (leaguePlayeItems.Count > 0)
        {
            this.leaguePlayeItems.ForEach(s =>
            {
                UnityEngine.Object.Destroy(s.gameObject);
            });
            this.leaguePlayeItems.Clear();
        }
        //为了让Tween动画不报错才这样写，否则再次进界面时挂点会报错。

        QZType = QualificationZoneType.QZUp;
        // Re-read on every rebuild, so changes to the sheet data are picked up each time.
        leagueData = ReadExcel.GameReadExcel(leaguePath);

        int rows = (int)leagueData.Tables[0].Rows.Count;
        for (int i = 0; i < playerDataList.Count; i++)
        {
            for (int j = 1; j < rows; j++)
            {
                int id = -1;
                if (!int.TryParse(leagueData.Tables[0].Rows[j][0].ToString(), out id))
                    continue;
                if (leagueID == id)
                {
                    // Columns 3 and 4 are the promotion and relegation ratios, parsed with the
                    // invariant culture so a '.' decimal point works under any locale.
                    float upScale = float.Parse(leagueData.Tables[0].Rows[j][3].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    float downScale = float.Parse(leagueData.Tables[0].Rows[j][4].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    int playerCountPerGroup = int.Parse(leagueData.Tables[0].Rows[j][2].ToString());
                    leagueNameText.text = Singleton<TextManager>.Instance[leagueData.Tables[0].Rows[j][1].ToString()];
                    // Example: 30 players with an up ratio of 0.2 gives a cut of 6, so the
                    // promotion divider goes before the 7th row. If the cut is 0, no divider is
                    // drawn, but the check still matches at i = 0 and the tag becomes QZ straight
                    // away.
                    if (i == Mathf.FloorToInt(playerDataList.Count * upScale))
                    {
                        if (Mathf.FloorToInt(playerDataList.Count * upScale) != 0)
                        {
                            GameObject zoneUp = GameObject.Instantiate(qualificationZoneUp);
                            this.zoneUp.Add(zoneUp);
                            zoneUp.transform.SetParent(leaguePlayerContent);
                            zoneUp.transform.localScale = Vector3.one;
                            zoneUp.transform.localPosition = new Vector3(zoneUp.transform.localPosition.x, zoneUp.transform.localPosition.y, 0);
                            zoneUp.gameObject.SetActive(true);
                            Text upText = zoneUp.transform.FindChildRecursive("QZUpText").GetComponent<Text>();
                            upText.text = Singleton<TextManager>.Instance["TXT_00312"];
                        }
                        QZType = QualificationZoneType.QZ;
                    }
                    else if (i == playerDataList.Count - Mathf.FloorToInt(playerDataList.Count * downScale))
                    {
                        if (Mathf.FloorToInt(playerDataList.Count * downScale) != 0)
                        {
                            GameObject zoneDown = GameObject.Instantiate(qualificationZoneDown);
                            this.zoneDown.Add(zoneDown);
                            zoneDown.transform.SetParent(leaguePlayerContent);
                            zoneDown.transform.localScale = Vector3.one;
                            zoneDown.transform.localPosition = new Vector3(zoneDown.transform.localPosition.x, zoneDown.transform.localPosition.y, 0);
                            zoneDown.gameObject.SetActive(true);
                            Text downText = zoneDown.transform.FindChildRecursive("QZDownText").GetComponent<Text>();
                            downText.text = Singleton<TextManager>.Instance["TXT_00313"];
                        }
                        QZType = QualificationZoneType.QZDown;
                    }
                    break;
                }
            }

            // Rows come from the pool and go back to it in OnLeave, so they are not destroyed
            // here.
            GameObject playerItem = Singleton<ObjectPool>.Instance.Pop(leaguePlayerItemPath);
            playerItem.SetActive(true);
            leaguePlayeItems.Add(playerItem);
            playerItem.transform.SetParent(leaguePlayerContent);
            playerItem.transform.localScale = Vector3.one;
            playerItem.transform.localPosition = new Vector3(playerItem.transform.position.x, playerItem.transform.position.y, 0);
            playerItem.name = ("LeaguePlayerItem" + (i + 1));
            VC_LeaguePlayerItem playerScript = playerItem.GetComponent<VC_LeaguePlayerItem>();
            playerScript.Intial();
            // The row gets the zone tag that is current at this index.
            playerScript.SetPlayerInfo(playerDataList[i], QZType);
            playerList.Add(playerItem);
            isLoaded = true;
        }
        // Appends a trailing promotion divider after all rows when the row count recorded in
        // playerList does not exceed the up cut from leagueInfoList. Example: 4 players with a
        // ratio of 1.0 give a cut of 4, which the loop index never reaches; this adds the divider.
        // Unlike the dividers above, this one is not set active.
        for (int j = 0; j < Singleton<DataCenter>.Instance.leagueInfoList.Count; j++)
        {
            if ((int)Singleton<DataCenter>.Instance.leagueInfoList[j].LeagueLv == leagueID && playerList.Count <= Mathf.FloorToInt(Singleton<DataCenter>.Instance.leagueInfoList[j].PerGroupUpRatio * playerDataList.Count))
            {
                GameObject zoneUp = GameObject.Instantiate(qualificationZoneUp);
                this.zoneUp.Add(zoneUp);
                zoneUp.transform.SetParent(leaguePlayerContent);
                zoneUp.transform.localScale = Vector3.one;
                zoneUp.transform.localPosition = new Vector3(zoneUp.transform.localPosition.x, zoneUp.transform.localPosition.y, 0);
                Text upText = zoneUp.transform.FindChildRecursive("QZUpText").GetComponent<Text>();
                upText.text = Singleton<TextManager>.Instance["TXT_00312"];
            }
        }
    }

    /// <summary>
    /// Takes a 1-based child index, clamped to the last child, and returns a normalised vertical
    /// position that places that child's centre in the middle of the viewport. Example: content
    /// 2000 tall, viewport 800, child y = -1000: 1 - (1000 - 400) / 1200 = 0.5. Children near the
    /// top give values above 1.
    /// </summary>
    private float GetNormalizedPosByPageIndex(int index)
    {
        allRectTransforms = new List<RectTransform>();
        foreach (Transform trans in leaguePlayerContent.transform)
        {
            allRectTransforms.Add(trans.GetComponent<RectTransform>());
        }

        // Centring every pivot makes anchoredPosition.y refer to each child's middle, which the
        // formula below relies on.
        allRectTransforms.ForEach(r =>
        {
            r.pivot = Vector2.one * 0.5f;
        });

        var targetRect = allRectTransforms[Mathf.Min(index - 1, allRectTransforms.Count - 1)];
        var targetPosY = targetRect.anchoredPosition.y;
        var contentHeight = leaguePlayerContent.rect.height;

        var viewportHeight = leagueScrollRect.viewport.rect.height / 2;
        var maxHeight = (contentHeight - leagueScrollRect.viewport.rect.height);

        float normalizedPos = 1 - (Mathf.Abs(targetPosY) - viewportHeight) / maxHeight;
        return normalizedPos;
    }

    /// <summary>
    /// A UTC Monday is treated as the break between league weeks.
    /// </summary>
    bool LeagueStoped()
    {
        return DateTime.UtcNow.DayOfWeek == DayOfWeek.Monday;
    }

    List<RectTransform> allRectTransforms;

    private bool isSetPos;
    GameObject obj;
    public string myRankObj;
    public bool isChangeRankValue;
    /// <summary>
    /// Runs every render frame. It keeps the header or the break countdown in sync with the day,
    /// and once the rows are loaded and the league panel is visible it does its one-time
    /// positioning. isSetPos makes that part run only once.
    /// </summary>
    public override void OnRenderUpdate()
    {
        if (!isIntial)
            return;

        if (Singleton<DataCenter>.Instance.playerLeagueLevel == 1)
        {
            if (!rankText.transform.parent.gameObject.activeSelf)
            {
                rankText.transform.parent.gameObject.SetActive(true);
            }
            if (leagueDesc.gameObject.activeSelf)
            {
                leagueDesc.gameObject.SetActive(false);
            }
        }
        else
        {
            if(LeagueStoped())
            {
                if (rankText.transform.parent.gameObject.activeSelf)
                {
                    rankText.transform.parent.gameObject.SetActive(false);
                }
                if (!leagueDesc.gameObject.activeSelf)
                {
                    leagueDesc.gameObject.SetActive(true);
                }
                leagueDesc.text = string.Format((string)Singleton<TextManager>.Instance["TXT_01039"], DateTimeHelper.GetTimeStr(23 - DateTime.UtcNow.Hour, 59 - DateTime.UtcNow.Minute, 60 - DateTime.UtcNow.Second));
                return;
            }
            else
            {
                if (!rankText.transform.parent.gameObject.activeSelf)
                {
                    rankText.transform.parent.gameObject.SetActive(true);
                }
                if (leagueDesc.gameObject.activeSelf)
                {
                    leagueDesc.gameObject.SetActive(false);
                }
            }
        }

        if (leagueObj.gameObject.activeInHierarchy && !isSetPos && isLoaded)
        {
            // Centres the list on the player's previous-rank row one frame later.
            StartCoroutine(SetPosMid());

            if (this.laterRankNum != beforeRankNum&& !toShowGuide)
            {
                // Unrestricted movement lets the scroll tween reach targets outside the normal
                // range; LeagueResultAniThird sets Elastic back.
                this.leagueScrollRect.movementType = ScrollRect.MovementType.Unrestricted;
                StartCoroutine(LeagueResultAniOne());
                Singleton<DataCenter>.Instance.isPlayRankPlacedAni = false;
            }

            isSetPos = true;
        }
    }

    /// <summary>
    /// First animation stage. It locks ranking buttons and scrolling, prepares a placeholder at the
    /// new rank, lifts the player's old row out of the list onto the canvas, then scrolls to the
    /// new spot while changeRankValue counts the rank display.
    /// </summary>
    private IEnumerator LeagueResultAniOne()
    {
        VC_Ranking.SetButtonEnable(false);
        leagueScrollRect.vertical = false;
        obj = GameObject.Instantiate(leagueNoPlayerItem);

        this.leagueNoPlayer.Add(obj);
        int index1;
        int index2;
        // When moving to a worse rank, the placeholder goes just after the row now at the target
        // rank. When moving up, it takes that row's place. index2 is the 1-based index passed to
        // GetNormalizedPosByPageIndex.
        if (laterRankNum > beforeRankNum)
        {
            index1 = this.playerList[Mathf.Min(this.laterRankNum - 1, this.playerList.Count - 1)].transform.GetSiblingIndex() + 1;
            index2 = index1 + 1;
        }
        else
        {
            index1 = this.playerList[Mathf.Min(this.laterRankNum - 1, this.playerList.Count - 1)].transform.GetSiblingIndex();
            index2 = index1 + 2;
        }

        yield return new WaitForSeconds(0.4f);

        // A short enlarge of the player's row before it is lifted out.
        playerList[this.beforeRankNum - 1].transform.DOScaleX(1.1f, 0.05f);
        playerList[this.beforeRankNum - 1].transform.DOScaleY(1.2f, 0.05f);

        obj.transform.SetParent(this.leaguePlayerContent);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0);
        // Except when the new rank is 1, the placeholder is hidden and collapsed to zero size, so
        // it takes no space until LeagueResultAniSec grows it.
        if (laterRankNum != 1)
        {
            obj.gameObject.SetActive(false);
            obj.transform.localScale = Vector3.zero;
            obj.transform.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        }
        obj.transform.SetSiblingIndex(index1);

        // Reparenting onto the canvas keeps the player's row in view while the list scrolls
        // underneath it; LeagueResultAniThird puts it back.
        playerList[this.beforeRankNum - 1].transform.parent = canvas.transform;

        yield return new WaitForSeconds(0.5f);

        this.endPos = GetNormalizedPosByPageIndex(index2);

        // changeRankValue finds the lifted row by this name under the canvas on each tick.
        myRankObj = playerList[this.beforeRankNum - 1].name;
        this.isChangeRankValue = true;
        coroutineList.Add(StartCoroutine(changeRankValue()));

        leagueScrollRect.DOVerticalNormalizedPos(this.endPos, 1f).OnComplete(() =>
        {
            StartCoroutine(LeagueResultAniSec());
        });
    }

    /// <summary>
    /// Counts the displayed rank from beforeRankNum towards laterRankNum over about one second.
    /// Gaps up to 50 step by 1 every 1/gap seconds. Larger gaps step by ceil(gap / 50) every 0.02
    /// s. Example: 200 to 20 is a gap of 180, so steps of 4, 45 ticks. The loop ends once the
    /// counter reaches or passes the target.
    /// </summary>
    private IEnumerator changeRankValue()
    {

        int tempBeforeRankNum = beforeRankNum;
        int tempLaterRankNum = laterRankNum;
        int abs = Mathf.Abs(tempBeforeRankNum - tempLaterRankNum);
        float duration = 1f;
        var chargeTime = 0f;//每次充一格的时间
        int loopCount;

        if (abs <= 50)
        {
            chargeTime = duration / abs;
            loopCount = 1;
        }
        else
        {
            chargeTime = duration / 50;
            loopCount = (int)Mathf.Ceil((float)abs / 50);
        }

        bool isGoHighRank = false;
        while (this.isChangeRankValue)
        {
            yield return new WaitForSeconds(chargeTime);
        
            if (tempBeforeRankNum > tempLaterRankNum)
            {
                isGoHighRank = true;
                tempBeforeRankNum = tempBeforeRankNum - loopCount;
            }
            else
            {
                isGoHighRank = false;
                tempBeforeRankNum = tempBeforeRankNum + loopCount;
            }

            Text rankValue = canvas.transform.FindChildRecursive(myRankObj).FindChildRecursive("Rank").GetComponent<Text>();
            Image rankIconImage = canvas.transform.FindChildRecursive(myRankObj).FindChildRecursive("RankImage").GetComponent<Image>();

            // Ranks above 3 show as text; ranks 1 to 3 swap the text for the matching medal icon.
            if (tempBeforeRankNum > 3)
            {
                rankValue.text = tempBeforeRankNum.ToString();
                rankValue.gameObject.SetActive(true);
                rankIconImage.gameObject.SetActive(false);
            }
            else
            {
                rankValue.gameObject.SetActive(false);
                switch (tempBeforeRankNum)
                {
                    case 1:
                        rankIconImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank1");
                        break;
                    case 2:
                        rankIconImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank2");
                        break;
                    case 3:
                        rankIconImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank3");
                        break;
                }
                rankIconImage.SetNativeSize();
                rankIconImage.gameObject.SetActive(true);
            }

            if (isGoHighRank)
            {
                if (tempBeforeRankNum <= tempLaterRankNum)
                {
                    this.isChangeRankValue = false;
                }
            }
            else
            {
                if (tempBeforeRankNum >= tempLaterRankNum)
                {
                    this.isChangeRankValue = false;
                }
            }
        }
        
        // Repeats the display update with the final counter value after the loop ends.
        Text rankText = canvas.transform.FindChildRecursive(myRankObj).FindChildRecursive("Rank").GetComponent<Text>();
        Image rankImage = canvas.transform.FindChildRecursive(myRankObj).FindChildRecursive("RankImage").GetComponent<Image>();
        if (tempBeforeRankNum > 3)
        {
            rankText.text = tempBeforeRankNum.ToString();
            rankText.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
        }
        else
        {
            rankText.gameObject.SetActive(false);
            switch (tempBeforeRankNum)
            {
                case 1:
                    rankImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank1");
                    break;
                case 2:
                    rankImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank2");
                    break;
                case 3:
                    rankImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank3");
                    break;
            }
            rankImage.SetNativeSize();
            rankImage.gameObject.SetActive(true);
        }
        StopCoroutine(changeRankValue());
    }

    /// <summary>
    /// Second stage, run after the scroll tween completes: shows the placeholder and waits a frame
    /// for layout. For rank 1 it scrolls onto the placeholder. Otherwise it grows the placeholder
    /// to the size of the first content child over 0.2 s, opening a gap, then starts the last
    /// stage.
    /// </summary>
    private IEnumerator LeagueResultAniSec()
    {
        yield return new WaitForSeconds(0.2f);
        this.obj.gameObject.SetActive(true);
        yield return null;
        var endSize = leaguePlayerContent.GetChild(0).transform.GetComponent<RectTransform>().sizeDelta;
        var index = obj.transform.GetSiblingIndex();
        if (laterRankNum == 1)
        {
            leagueScrollRect.DOVerticalNormalizedPos(GetNormalizedPosByPageIndex(index + 1), 0.2f).OnComplete(() =>
            {
                MonoHelper.StartCoroutine(LeagueResultAniThird());
            });
        }
        else
        {
            obj.transform.GetComponent<RectTransform>().DOSizeDelta(endSize, 0.2f).OnComplete(() =>
            {
                MonoHelper.StartCoroutine(LeagueResultAniThird());
            });
        }
    }
    /// <summary>
    /// Last stage: puts the player's row into the placeholder's slot and removes the placeholder.
    /// It then stores the current rank and group list as the last result, so the move does not
    /// replay, rebuilds the list from current data, and after 0.5 s restores elastic scrolling and
    /// the ranking buttons.
    /// </summary>
    private IEnumerator LeagueResultAniThird()
    {
        // Read before Destroy; Unity destroys the object at the end of the frame, so the index is
        // still valid here.
        var index = obj.transform.GetSiblingIndex();
        UnityEngine.Object.Destroy(this.obj);

        playerList[this.beforeRankNum - 1].transform.localScale = Vector3.one;
        playerList[this.beforeRankNum - 1].transform.SetParent(leaguePlayerContent);
        playerList[this.beforeRankNum - 1].transform.SetSiblingIndex(index);
        Singleton<DataCenter>.Instance.LastPlayerRank = Singleton<DataCenter>.Instance.CurrentPlayerRank;

        Singleton<DataCenter>.Instance.lastResultDataList.Clear();
        Singleton<DataCenter>.Instance.lastResultDataList.AddRange(Singleton<DataCenter>.Instance.leagueGroupDataList);
        LoadPlayerMsg(Singleton<DataCenter>.Instance.playerLeagueLevel, Singleton<DataCenter>.Instance.leagueGroupDataList);
        this.leagueScrollRect.vertical = true;

        yield return new WaitForSeconds(0.5f);

        this.leagueScrollRect.movementType = ScrollRect.MovementType.Elastic;
        VC_Ranking.SetButtonEnable(true);
    }

    Timer timer1;

    /// <summary>
    /// Called every second by the timer from Initial. Shows whole days plus hours and minutes left
    /// until UTC midnight at the end of the next Wednesday, Friday or Sunday. Example: Tuesday
    /// 10:15 UTC gives 1 day, 13 hours, 44 minutes.
    /// </summary>
    void ShowRemainTime()
    {
        // Looked up again if the reference is missing when the timer fires.
        if (this.remainTime == null)
        {
            remainTime = transform.FindChildRecursive("RemainTime").GetComponent<Text>();
        }
        float day = 0, hour = 0, minute = 0;

        var dataTime = DateTime.UtcNow;
        minute = 59 - dataTime.Minute;
        hour = 23 - dataTime.Hour;
        // Day counts left after today: Monday is 2 because the period runs to the end of
        // Wednesday; Tuesday, Thursday and Saturday are 1; Wednesday, Friday and Sunday are 0.
        switch (dataTime.DayOfWeek)
        {
            case DayOfWeek.Sunday:
                day = 0;
                break;
            case DayOfWeek.Monday:
                day = 2;
                break;
            case DayOfWeek.Tuesday:
                day = 1;
                break;
            case DayOfWeek.Wednesday:
                day = 0;
                break;
            case DayOfWeek.Thursday:
                day = 1;
                break;
            case DayOfWeek.Friday:
                day = 0;
                break;
            case DayOfWeek.Saturday:
                day = 1;
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        string tip1 = Singleton<TextManager>.Instance["TXT_00294"];
        string tip2 = Singleton<TextManager>.Instance["TXT_00298"];
        string tip3 = Singleton<TextManager>.Instance["TXT_00299"];
        string tip4 = Singleton<TextManager>.Instance["TXT_00300"];

        // With no whole days left only hours and minutes are shown. On an exact minute 0, only
        // days and hours are shown.
        if ((int)day == 0)
        {
            remainTime.text = (tip1 + ((int)hour).ToString().PadLeft(2, '0') + tip3 + ((int)minute).ToString().PadLeft(2, '0') + tip4);

        }
        else if ((int)minute == 0)
        {
            remainTime.text = (tip1 + ((int)day).ToString().PadLeft(2, '0') + tip2 + ((int)hour).ToString().PadLeft(2, '0') + tip3);
        }
        else
        {
            remainTime.text = (tip1 + ((int)day).ToString().PadLeft(2, '0') + tip2 + ((int)hour).ToString().PadLeft(2, '0') + tip3 + ((int)minute).ToString().PadLeft(2, '0') + tip4);
        }
    }

    /// <summary>
    /// Scrolls so the row at the player's previous rank sits in the middle of the viewport.
    /// </summary>
    private IEnumerator SetPosMid()
    {
        //销毁对象帧数刷新问题，等下一帧获取到的数量才是正确的
        yield return null;

        int index = this.playerList[this.beforeRankNum - 1].transform.GetSiblingIndex();
        this.leagueScrollRect.verticalNormalizedPosition = GetNormalizedPosByPageIndex(index + 1);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Only coroutines in coroutineList are stopped; the animation stages started with
        // StartCoroutine or through MonoHelper are not in it.
        MonoHelper.StopCoroutine(coroutineList);
        if (timer != null)
        {
            timer.Cancel();
        }
        if(timer1 != null)
        {
            timer1.Cancel();
        }
        // Pooled rows are pushed back under the same key used to pop them; dividers are prefab
        // clones and are destroyed.
        foreach (var item in leaguePlayeItems)
        {
            if (item != null)
                Singleton<ObjectPool>.Instance.Push(VC_League.leaguePlayerItemPath, item);
        }
        this.leaguePlayeItems.Clear();
        if (zoneUp.Count > 0)
        {
            zoneUp.ForEach(s =>
            {
                UnityEngine.Object.Destroy(s.gameObject);
            });
            zoneUp.Clear();
        }
        if (zoneDown.Count > 0)
        {
            zoneDown.ForEach(s =>
            {
                UnityEngine.Object.Destroy(s.gameObject);
            });
            zoneDown.Clear();
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            // A row click sends the "id" value from the message to the server as a detailed-info
            // request.
            case OPCODE_GAME.MsgClick:
                var args = message as ClientInnerMsg;
                int userId = args.Get<int>("id");
                var msg = new PlayerDetailedInfoMsg();
                msg.UserId = (uint)userId;
                Singleton<Game>.Instance.SendExternalMsg(msg);
                break;

            case OPCODE_GAME.MsgGuidEnterRanking:
                // Blocks input for one second, then shows the guide prompt; closing it runs
                // GuidEnd.
                Singleton<ViewManager>.Instance.OpenWindow("EmptyBlockWindow");
                timer1 = Timer.Register(1, () =>
                {
                    Singleton<ViewManager>.Instance.CloseWindow("EmptyBlockWindow");
                    PromptBox.Show("", (string[])Singleton<TextManager>.Instance["TXT_00310"], GuidEnd);
                });
                break;
        }
    }

    /// <summary>
    /// Zone tag passed to each player row.
    /// </summary>
    public enum QualificationZoneType
    {
        QZUp,
        QZDown,
        QZ
    }
}
