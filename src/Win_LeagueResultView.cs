/*
 * Shows a league group's standings in a scroll list and, when DataCenter asks for it and the
 * player's rank changed, animates the move from the old rank to the new one before closing itself.
 * OnOpen runs Initial to cache prefabs and header texts, then a Load coroutine waits for
 * DataCenter's league data and has LoadPlayerMsg build rows from the old group list, with
 * promotion and relegation dividers between them. OnRenderUpdate then centres the old row and
 * either closes after a second (rank unchanged) or starts a chain. In that chain,
 * LeagueResultAniOne lifts the row onto the canvas and scrolls, and changeRankValue counts the
 * rank label. LeagueResultAniSec opens a gap, and LeagueResultAniThird drops the row in, reloads
 * from the new group list and closes the window.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using SGF.Unity;

public class Win_LeagueResultView : UIWindowBase
{
    string qualificationZoneUpPath = "UIPrefab/ViewComponet/QualificationZoneUp";
    string qualificationZoneDownPath = "UIPrefab/ViewComponet/QualificationZoneDown";
    string leagueNoPlayerItemPath = "UIPrefab/ViewComponet/LeagueNoPlayerItem";

    private RectTransform leaguePlayerContent;
    private ScrollRect leagueScrollView;
    private Text rankText;
    private Text playerText;
    private Text countryText;
    private Text fansText;
    private Text rewardText;
    private Text leagueNameText;
    private int currentPromotion;
    private int currentRelegation;
    /// <summary>
    /// 1-based ranks captured in Load; rank n is playerList[n - 1], and equal values mean there is
    /// no move to animate.
    /// </summary>
    private int beforeRankNum;
    private int laterRankNum;
    GameObject leagueNoPlayerItem;
    GameObject qualificationZoneUp;
    GameObject qualificationZoneDown;
    List<GameObject> zoneUp = new List<GameObject>();
    /// <summary>
    /// Holds the same pooled rows as playerList; this is the list OnClose returns to the
    /// ObjectPool, while playerList is the one indexed by rank.
    /// </summary>
    List<GameObject> leaguePlayeItems = new List<GameObject>();
    List<GameObject> zoneDown = new List<GameObject>();
    List<GameObject> leagueNoPlayer = new List<GameObject>();
    public static string leaguePlayerItemPath = "UIPrefab/ViewComponet/LeaguePlayerItem";
    public bool isIntial;
    public float delayTime = 1f;
    public DataSet leagueData;
    public bool isLoaded;
    /// <summary>
    /// Zone given to each row as LoadPlayerMsg walks down the list: starts at QZUp and switches to
    /// QZ and then QZDown at the divider indices.
    /// </summary>
    private VC_League.QualificationZoneType QZType;
    private List<RectTransform> allRectTransforms;
    private static string leaguePath = "DataDesign/League";

    /// <summary>
    /// Set after the first centring pass so OnRenderUpdate starts the centring and animation only
    /// once per open.
    /// </summary>
    private bool isSetPos;
    /// <summary>
    /// Placeholder row marking the slot the moving row will land in; created in LeagueResultAniOne
    /// and destroyed in LeagueResultAniThird.
    /// </summary>
    private GameObject obj;
    private List<Coroutine> coroutineList = new List<Coroutine>();
    private List<GameObject> playerList = new List<GameObject>();
    /// <summary>
    /// Name of the row lifted onto the canvas; changeRankValue finds its Rank and RankImage
    /// children by this name on each step.
    /// </summary>
    public string myRankObj;
    /// <summary>
    /// Keeps changeRankValue's loop running; the loop clears it once the target rank is reached or
    /// passed.
    /// </summary>
    public bool isChangeRankValue;
    private float endPos = -1;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        // Hidden on open; OnRenderUpdate skips its work while the window is not active in the
        // hierarchy.
        this.gameObject.SetActive(false);
        Initial();

        // Started through MonoHelper and recorded so OnClose can stop it if the window closes
        // before loading ends.
        var co = MonoHelper.StartCoroutine(Load());
        coroutineList.Add(co);
    }

    public void Initial()
    {
        this.leagueNoPlayerItem = ResourceManager.Instance.Load<GameObject>(leagueNoPlayerItemPath);
        this.qualificationZoneUp = ResourceManager.Instance.Load<GameObject>(qualificationZoneUpPath);
        this.qualificationZoneDown = ResourceManager.Instance.Load<GameObject>(qualificationZoneDownPath);
        rankText = CoordinateSysExt.FindChildRecursive(this.transform, "RankText").GetComponent<Text>();
        playerText = CoordinateSysExt.FindChildRecursive(this.transform, "PlayerText").GetComponent<Text>();
        countryText = CoordinateSysExt.FindChildRecursive(this.transform, "CountryText").GetComponent<Text>();
        fansText = CoordinateSysExt.FindChildRecursive(this.transform, "FansText").GetComponent<Text>();
        rewardText = CoordinateSysExt.FindChildRecursive(this.transform, "RewadText").GetComponent<Text>();
        leagueNameText = CoordinateSysExt.FindChildRecursive(this.transform, "LeagueNameText").GetComponent<Text>();
        rankText.text = Singleton<TextManager>.Instance["TXT_00303"];
        playerText.text = Singleton<TextManager>.Instance["TXT_00317"];
        countryText.text = Singleton<TextManager>.Instance["TXT_00318"];
        fansText.text = Singleton<TextManager>.Instance["TXT_00320"];
        rewardText.text = Singleton<TextManager>.Instance["TXT_00321"];
        leagueScrollView = CoordinateSysExt.FindChildRecursive(this.transform, "LeagueScrollView").GetComponent<ScrollRect>();
        leaguePlayerContent = CoordinateSysExt.FindChildRecursive(leagueScrollView.transform, "LeaguePlayerContent").GetComponent<RectTransform>();
        // Lets OnRenderUpdate run; before this the text and scroll references are unset.
        isIntial = true;
    }

    IEnumerator Load()
    {
        // A league level of 0 means DataCenter has no league result yet, so loading waits until it
        // is set.
        yield return new WaitUntil(() => Singleton<DataCenter>.Instance.playerLeagueLevel != 0);

        beforeRankNum = Singleton<DataCenter>.Instance.playerBeforeRank;
        laterRankNum = Singleton<DataCenter>.Instance.playerLaterRank;

        yield return new WaitForSeconds(delayTime);

        // The first build uses the old group list so the rows show the standings before the
        // change; LeagueResultAniThird rebuilds from the new list.
        LoadPlayerMsg(Singleton<DataCenter>.Instance.playerLeagueLevel, Singleton<DataCenter>.Instance.oldLeagueGroupDataList);
        yield return null;
        gameObject.DoPunch(0.15f);
    }

    public void LoadPlayerMsg(int leagueID, List<LeagueSameOfGroupPlayerData> playerDataList)
    {
        // Dividers and placeholders are destroyed rather than pooled; pooled player rows are
        // returned by OnClose.
        if (zoneUp.Count > 0)
        {
            zoneUp.ForEach(s => { Destroy(s.gameObject); });
            zoneUp.Clear();
        }

        if (zoneDown.Count > 0)
        {
            zoneDown.ForEach(s => { Destroy(s.gameObject); });
            zoneDown.Clear();
        }

        if (leagueNoPlayer.Count > 0)
        {
            leagueNoPlayer.ForEach(s => { Destroy(s.gameObject); });
            leagueNoPlayer.Clear();
        }

        QZType = VC_League.QualificationZoneType.QZUp;

        // Re-read on every call. The loop below skips row 0 of the first table; it reads column 0
        // as id, 1 as the name text key, 3 as the up ratio and 4 as the down ratio, and also
        // parses column 2.
        leagueData = ReadExcel.GameReadExcel(leaguePath);
        int leagueRowsCount = leagueData.Tables[0].Rows.Count;

        // A divider is created before the row with the same i, so it sits directly above the first
        // row of its zone. Example: 20 players, up ratio 0.2, down ratio 0.15 give ceil(4)=4 and
        // floor(3)=3, so rows 0 to 3 are QZUp, the up divider precedes row 4, rows 4 to 16 are QZ,
        // and the down divider precedes rows 17 to 19, marked QZDown.
        for (int i = 0; i < playerDataList.Count; i++)
        {
            for (int j = 1; j < leagueRowsCount; j++)
            {
                // Every table row is parsed on every pass even when its id does not match, so a
                // malformed value in any row throws.
                int leagueDataID = int.Parse(leagueData.Tables[0].Rows[j][0].ToString());
                float excelUPRatio = float.Parse(leagueData.Tables[0].Rows[j][3].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                float excelDownRatio = float.Parse(leagueData.Tables[0].Rows[j][4].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                int excelPlayerCount = int.Parse(leagueData.Tables[0].Rows[j][2].ToString());

                if (leagueID == leagueDataID)
                {
                    leagueNameText.text = Singleton<TextManager>.Instance[leagueData.Tables[0].Rows[j][1].ToString()];
                    // When the up share rounds to 0 this matches at i = 0, so no divider is made
                    // and every row starts in QZ.
                    if (i == Mathf.CeilToInt(playerDataList.Count * excelUPRatio))
                    {
                        if (Mathf.CeilToInt(playerDataList.Count * excelUPRatio) != 0)
                        {
                            GameObject zone = Instantiate(qualificationZoneUp);
                            zoneUp.Add(zone);
                            zone.transform.SetParent(leaguePlayerContent);
                            zone.transform.localScale = Vector3.one;
                            zone.transform.localPosition = new Vector3(zone.transform.localPosition.x, zone.transform.localPosition.y, 0);
                            zone.gameObject.SetActive(true);
                            Text zoneText = CoordinateSysExt.FindChildRecursive(zone.transform, "QZUpText").GetComponent<Text>();
                            zoneText.text = Singleton<TextManager>.Instance["TXT_00312"];
                        }

                        QZType = VC_League.QualificationZoneType.QZ;
                    }
                    else if (i == playerDataList.Count - Mathf.FloorToInt(playerDataList.Count * excelDownRatio))
                    {
                        if (Mathf.FloorToInt(playerDataList.Count * excelDownRatio) != 0)
                        {
                            GameObject zone = Instantiate(qualificationZoneDown);
                            zoneDown.Add(zone);
                            zone.transform.SetParent(leaguePlayerContent);
                            zone.transform.localScale = Vector3.one;
                            zone.transform.localPosition = new Vector3(zone.transform.localPosition.x, zone.transform.localPosition.y, 0);
                            zone.gameObject.SetActive(true);
                            Text zoneText = CoordinateSysExt.FindChildRecursive(zone.transform, "QZDownText").GetComponent<Text>();
                            zoneText.text = Singleton<TextManager>.Instance["TXT_00313"];
                        }

                        QZType = VC_League.QualificationZoneType.QZDown;
                    }
                }
            }


            // Rows come from the ObjectPool under leaguePlayerItemPath, and OnClose pushes them
            // back under the same path.
            GameObject item = Singleton<ObjectPool>.Instance.Pop(leaguePlayerItemPath);
            item.SetActive(true);
            leaguePlayeItems.Add(item);
            item.transform.SetParent(leaguePlayerContent);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(item.transform.position.x, item.transform.position.y, 0);
            // This 1-based name is how changeRankValue finds the row after it is moved under the
            // canvas.
            item.gameObject.name = "LeaguePlayerItem" + (i + 1);
            item.GetComponent<VC_LeaguePlayerItem>().Intial();
            item.GetComponent<VC_LeaguePlayerItem>().SetPlayerInfo(playerDataList[i], QZType);
            playerList.Add(item);
            isLoaded = true;
        }

        // After the rows, an extra up divider is appended at the end when the rounded-up promotion
        // count from DataCenter's league info reaches or passes the number of rows in playerList;
        // unlike the dividers above, it is not explicitly activated.
        for (int i = 0; i < Singleton<DataCenter>.Instance.leagueInfoList.Count; i++)
        {
            if (Singleton<DataCenter>.Instance.leagueInfoList[i].LeagueLv == leagueID &&
                playerList.Count <= Mathf.Ceil(Singleton<DataCenter>.Instance.leagueInfoList[i].PerGroupUpRatio * playerDataList.Count))
            {
                GameObject zone = Instantiate(qualificationZoneUp);
                zoneUp.Add(zone);
                zone.transform.SetParent(leaguePlayerContent);
                zone.transform.localScale = Vector3.one;
                zone.transform.localPosition = new Vector3(zone.transform.localPosition.x, zone.transform.localPosition.y, 0);
                Text zoneText = CoordinateSysExt.FindChildRecursive(zone.transform, "QZUpText").GetComponent<Text>();
                zoneText.text = Singleton<TextManager>.Instance["TXT_00312"];
            }
        }
    }

    float GetNormalizedPosByPageIndex(int index)
    {
        // Rebuilt from the content's current children on every call, so dividers and placeholders
        // count toward the index; every child's pivot is also forced to the centre as a side
        // effect.
        allRectTransforms = new List<RectTransform>();
        foreach (Transform childTransform in leaguePlayerContent.transform)
        {
            allRectTransforms.Add(childTransform.GetComponent<RectTransform>());
        }

        allRectTransforms.ForEach(r => { r.pivot = Vector2.one * 0.5f; });

        // index is 1-based: callers pass a sibling index plus 1, and 0 throws.
        RectTransform targetRect = allRectTransforms[index - 1];

        float ancY = targetRect.anchoredPosition.y;
        float halfViewportH = leagueScrollView.viewport.rect.height / 2f;
        float contentH = leaguePlayerContent.rect.height;
        // Maps the child's centre to a scroll value where 1 is the top, putting the child in the
        // middle of the viewport. Example: anchored y -500, viewport height 400, content height
        // 1400 give 1 - (500 - 200) / (1400 - 400) = 0.7. The result is not clamped and can leave
        // 0 to 1 for rows near either end; equal content and viewport heights give an infinite or
        // NaN float.
        float normalized = 1 - ((Mathf.Abs(ancY) - halfViewportH) / (contentH - leagueScrollView.viewport.rect.height));
        return normalized;
    }

    public override void OnRenderUpdate()
    {
        if (!isIntial) { return; }

        if (transform.gameObject.activeInHierarchy)
        {
            // Runs once per open, and only after LoadPlayerMsg has added at least one row.
            if (!isSetPos && isLoaded)
            {
                StartCoroutine(SetPosMid());
                // Without the DataCenter flag the window only centres on the old row and does not
                // close itself here.
                if (Singleton<DataCenter>.Instance.isPlayRankPlacedAni)
                {
                    // Unchanged rank: nothing to animate, so the window closes after a one-second
                    // pause.
                    if (laterRankNum == beforeRankNum)
                    {
                        StartCoroutine(CancleResult());
                    }
                    else
                    {
                        // Lets the scroll tweens reach values outside 0 to 1; LeagueResultAniThird
                        // restores Elastic. The flag is cleared so the animation is not replayed.
                        leagueScrollView.movementType = ScrollRect.MovementType.Unrestricted;
                        StartCoroutine(LeagueResultAniOne());
                        Singleton<DataCenter>.Instance.isPlayRankPlacedAni = false;
                    }
                }
                isSetPos = true;
            }
        }
    }

    IEnumerator SetPosMid()
    {
        // Waits a frame before reading positions of the rows just added.
        yield return null;

        // Uses the sibling index rather than the rank because dividers sit between rows in the
        // content.
        int index = playerList[beforeRankNum - 1].transform.GetSiblingIndex();
        leagueScrollView.verticalNormalizedPosition = GetNormalizedPosByPageIndex(index + 1);
    }

    IEnumerator LeagueResultAniOne()
    {
        // Dragging stays off for the whole chain and is turned back on in LeagueResultAniThird.
        leagueScrollView.GetComponent<ScrollRect>().vertical = false;

        obj = Instantiate(leagueNoPlayerItem);
        leagueNoPlayer.Add(obj);

        // Both indices are taken while the moving row is still a child of the content, before it
        // is reparented below. index1 puts the placeholder just after the target row when the rank
        // number grows and just before it when it shrinks; index2 is the 1-based child the scroll
        // tween centres.
        int index1;
        int index2;
        if (laterRankNum > beforeRankNum)
        {
            index1 = playerList[laterRankNum - 1].transform.GetSiblingIndex() + 1;
            index2 = index1 + 1;
        }
        else
        {
            index1 = playerList[laterRankNum - 1].transform.GetSiblingIndex();
            index2 = index1 + 2;
        }
        yield return new WaitForSeconds(0.4f);

        playerList[beforeRankNum - 1].transform.DOScaleX(1.1f, 0.05f);
        playerList[beforeRankNum - 1].transform.DOScaleY(1.2f, 0.05f);

        obj.transform.SetParent(leaguePlayerContent);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0);
        // Except for a move to first place, the placeholder starts hidden with zero scale and size
        // so it takes no room until LeagueResultAniSec grows its size; its scale stays zero, so it
        // shows as an empty gap.
        if (laterRankNum != 1)
        {
            obj.gameObject.SetActive(false);
            obj.transform.localScale = Vector3.zero;
            obj.transform.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        }

        obj.transform.SetSiblingIndex(index1);
        // Assigning parent keeps the world position, so the enlarged row stays put on screen while
        // the content scrolls beneath it; changeRankValue looks it up under the canvas.
        playerList[beforeRankNum - 1].transform.parent = canvas.transform;
        yield return new WaitForSeconds(0.5f);
        endPos = GetNormalizedPosByPageIndex(index2);

        myRankObj = playerList[beforeRankNum - 1].name;
        isChangeRankValue = true;
        StartCoroutine(changeRankValue());

        // The scroll tween and the rank counter both last about one second; the next stage starts
        // only when the scroll completes.
        leagueScrollView.DOVerticalNormalizedPos(endPos, 1f).OnComplete(() =>
        {
            StartCoroutine(LeagueResultAniSec());
        });
    }

    IEnumerator changeRankValue()
    {
        // Counts the displayed rank from the old value toward the new in about one second. Gaps up
        // to 50 step by 1 and wait 1/gap; larger gaps step by ceil(gap/50) and wait 0.02. Example:
        // rank 130 to 10, gap 120, step 3, 40 steps of 0.02 s.
        float tweenTime = 1f;
        int myStarRank = beforeRankNum;
        int myLastRank = laterRankNum;
        int rankValueGap = Mathf.Abs(myStarRank - myLastRank);

        Text rankText;
        Image rankImage;
        float waitTime;
        int stepLength;
        int loopTime;
        if (rankValueGap <= 50)
        {
            // Float division; a gap of 0 never reaches here because OnRenderUpdate skips the
            // animation when the ranks are equal.
            waitTime = tweenTime / rankValueGap;
            stepLength = 1;
        }
        else
        {
            waitTime = tweenTime / 50;
            stepLength = (int)Mathf.Ceil(rankValueGap / 50f);
        }

        bool isRankRise = false;

        while (isChangeRankValue)
        {
            if (myStarRank > myLastRank)
            {
                isRankRise = true;
                myStarRank = myStarRank - stepLength;
            }
            else
            {
                isRankRise = false;
                myStarRank = myStarRank + stepLength;
            }

            // Looked up again on each step by name under the canvas, where LeagueResultAniOne
            // moved the row.
            rankText = CoordinateSysExt.FindChildRecursive(CoordinateSysExt.FindChildRecursive(canvas.transform, myRankObj), "Rank").GetComponent<Text>();
            rankImage = CoordinateSysExt.FindChildRecursive(CoordinateSysExt.FindChildRecursive(canvas.transform, myRankObj), "RankImage").GetComponent<Image>();

            // Ranks 1 to 3 show a medal sprite at its native size in place of the number.
            if (myStarRank > 3)
            {
                rankText.text = myStarRank.ToString();
                rankText.gameObject.SetActive(true);
                rankImage.gameObject.SetActive(false);
            }
            else
            {
                rankText.gameObject.SetActive(false);
                switch (myStarRank)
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

            // The loop ends on the step that reaches or passes the target, after that value has
            // been shown.
            if (isRankRise)
            {
                if (myStarRank <= myLastRank)
                {
                    isChangeRankValue = false;
                }
            }
            else
            {
                if (myStarRank >= myLastRank)
                {
                    isChangeRankValue = false;
                }
            }

            yield return new WaitForSeconds(waitTime);
        }

        // Shows the final counted value once more after the loop ends.
        rankText = CoordinateSysExt.FindChildRecursive(CoordinateSysExt.FindChildRecursive(canvas.transform, myRankObj), "Rank").GetComponent<Text>();
        rankImage = CoordinateSysExt.FindChildRecursive(CoordinateSysExt.FindChildRecursive(canvas.transform, myRankObj), "RankImage").GetComponent<Image>();

        if (myStarRank > 3)
        {
            rankText.text = myStarRank.ToString();
            rankText.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
        }
        else
        {
            rankText.gameObject.SetActive(false);
            switch (myStarRank)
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

    IEnumerator LeagueResultAniSec()
    {
        yield return new WaitForSeconds(0.2f);

        // Makes the placeholder active; for a move to first place it was never hidden.
        obj.gameObject.SetActive(true);

        yield return null;

        // Target size comes from whatever is first in the content, a row or an up divider.
        Vector2 endSize = leaguePlayerContent.GetChild(0).transform.GetComponent<RectTransform>().sizeDelta;

        int index = obj.transform.GetSiblingIndex();

        // A first-place placeholder is already full size, so only the scroll is adjusted to centre
        // it; otherwise its size tweens from zero to the first child's size.
        if (laterRankNum == 1)
        {
            leagueScrollView.DOVerticalNormalizedPos(GetNormalizedPosByPageIndex(index + 1), 0.2f).OnComplete(() =>
            {
                // Started through MonoHelper and not recorded in coroutineList, so OnClose does
                // not stop it.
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

    IEnumerator LeagueResultAniThird()
    {
        // The index is read before Destroy, which Unity carries out at the end of the frame; the
        // row then goes back into the placeholder's slot at normal scale.
        int index = obj.transform.GetSiblingIndex();
        Destroy(obj);

        playerList[beforeRankNum - 1].transform.localScale = Vector3.one;
        playerList[beforeRankNum - 1].transform.SetParent(leaguePlayerContent);
        playerList[beforeRankNum - 1].transform.SetSiblingIndex(index);

        // Destroys dividers and placeholders, returns every pooled row, including the moved one,
        // and empties playerList, so the rebuild below counts only the new rows.
        OnClose();

        // The new rank becomes the stored old rank.
        Singleton<DataCenter>.Instance.playerBeforeRank = Singleton<DataCenter>.Instance.playerLaterRank;
        LoadPlayerMsg(Singleton<DataCenter>.Instance.playerLeagueLevel, Singleton<DataCenter>.Instance.leagueGroupDataList);

        leagueScrollView.GetComponent<ScrollRect>().vertical = true;
        yield return new WaitForSeconds(0.5f);
        leagueScrollView.transform.GetComponent<ScrollRect>().movementType = ScrollRect.MovementType.Elastic;

        yield return new WaitForSeconds(0.5f);
        // Shrinks the window away, then closes it through the ViewManager half a second later.
        gameObject.ShrinkDisable(0.1f);

        yield return new WaitForSeconds(0.5f);
        Singleton<ViewManager>.Instance.CloseWindow("LeagueResult/Win_LeagueResultView");
    }


    IEnumerator CancleResult()
    {
        yield return new WaitForSeconds(1f);
        Singleton<ViewManager>.Instance.CloseWindow("LeagueResult/Win_LeagueResultView");
    }

    public override void OnClose()
    {
        base.OnClose();
        // Stops only what is recorded in coroutineList, which holds the Load coroutine; coroutines
        // started with StartCoroutine or by the later MonoHelper calls are not in it.
        MonoHelper.StopCoroutine(coroutineList);
        if (zoneUp.Count > 0)
        {
            zoneUp.ForEach(s => { Destroy(s.gameObject); });
            zoneUp.Clear();
        }

        if (zoneDown.Count > 0)
        {
            zoneDown.ForEach(s => { Destroy(s.gameObject); });
            zoneDown.Clear();
        }

        if (leagueNoPlayer.Count > 0)
        {
            leagueNoPlayer.ForEach(s => { Destroy(s.gameObject); });
            leagueNoPlayer.Clear();
        }

        // Destroyed rows compare equal to null under Unity's overloaded check and are skipped; the
        // rest go back to the pool.
        foreach(GameObject item in leaguePlayeItems)
        {
            if(item != null)
            {
                Singleton<ObjectPool>.Instance.Push(leaguePlayerItemPath, item);
            }
        }

        leaguePlayeItems.Clear();
        playerList.Clear();
    }    
}
