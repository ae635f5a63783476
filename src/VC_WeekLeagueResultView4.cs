/*
 * Builds a scrolling list of league levels from a spreadsheet table and marks the player's current
 * level with a medal and their head icon. Each row also shows a gem reward that can be collected
 * once. Intial runs Initial to find the UI parts and wire the back button, then LoadLeagueGroup to
 * create one row per level, then runs the league guide or reopens another result window depending
 * on saved flags. After at least one frame, coroutines scroll the list near the current level
 * using GetNormalizedPosByPageIndex. OnPoint is a small separate component that forwards
 * pointer-down events to one stored action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using System.Data;
using Google.Protobuf;
public class VC_WeekLeagueResultView4 : ViewComponetBase
{
    private Button leaguegroupBtn;
    private Button backBtn;
    private GameObject leagueItemObj;
    private Transform leagueContent;
    /// <summary>
    /// Holds each created row's transform in build order; setPos1 uses its count to pick a scroll
    /// target.
    /// </summary>
    private List<Transform> gameObjectList = new List<Transform>();
    private Transform leagueGroup;
    private Transform leagueTop;
    /// <summary>
    /// Set to 0 each time the view opens and to 2 when the back button is pressed; other code can
    /// read it but only this class sets it.
    /// </summary>
    public static int backType { get; private set; }

    private Image leagueIcon;
    private Text leagueLevelName;
    private Transform Identifier;
    private Transform madel;
    private Text leagueBenefit;
    private ScrollRect leagueScrollView;
    private GameObject leagueNoItemObj1;
    private Text topTitle;
    private Text tipText;
    private Image maskImage;
    private Text divisionsText;
    private Text PrizeText;
    /// <summary>
    /// Collects every row's medal transform.
    /// </summary>
    private List<Transform> objList = new List<Transform>();
    /// <summary>
    /// Read once when the object is created; it is compared with the spreadsheet row index and used
    /// in the scroll targets.
    /// </summary>
    private int currentlevel = Singleton<DataCenter>.Instance.playerLeagueLevel;
    public DataSet leagueData;
    /// <summary>
    /// Cached RectTransforms of the content's children; rebuilt whenever the child count no longer
    /// matches.
    /// </summary>
    private List<RectTransform> allRectTransforms;
    private static string leaguePath = "DataDesign/League";
    /// <summary>
    /// Initial must run before LoadLeagueGroup, because the row building uses the prefab, the
    /// content parent and the scroll view that Initial looks up.
    /// </summary>
    public override void Intial(params System.Object[] paras)
    {
        Initial();
        LoadLeagueGroup();
        backType = 0;
        // Guide branch: the first-entry flag is saved at once, while the mask and prompt appear
        // only when the timer callback runs; closing the prompt calls GUidEnd.
        if (Archive.GetGuidLevel() == GuidLevel.ShowLeagueGroupGuid)
        {
            Timer.Register(1, () =>
            {
                if (maskImage != null)
                {
                    maskImage.gameObject.SetActive(true);
                }
                PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00311"], GUidEnd);
            }
            );
            Archive.SetFirstEnterLeagueGroup();
        }
        else if (Archive.GetNeedShowLeagueImage() == 2)
        {
            // This view hides itself and opens the other result window, passing a callback that
            // clears the flag, shows this view again and applies the scroll position it receives.
            gameObject.SetActive(false);
            Singleton<ViewManager>.Instance.OpenWindow("WeekLeagueResult/Win_WeekLeagueResultView3", true, new Action<Vector2>((pos) =>
           {
               Archive.SetNeedShowLeagueImage(0);
               gameObject.SetActive(true);
               leagueScrollView.normalizedPosition = pos;
           }
               ));

        }

    }
    

    private void Initial()
    {
        backBtn = transform.FindChildRecursive("BackBtn").GetComponent<Button>();
        leagueContent = transform.FindChildRecursive("LeagueItemContent");
        leagueScrollView = transform.FindChildRecursive("LeagueScrollView").GetComponent<ScrollRect>();
        maskImage = transform.FindChildRecursive("MaskImage").GetComponent<Image>();
        // The mask starts hidden; only the guide timer shows it, and GUidEnd hides it again.
        maskImage.gameObject.SetActive(false);
        leagueItemObj = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/LeagueItem");
        topTitle = transform.FindChildRecursive("TopTitle").GetComponent<Text>();
        divisionsText = topTitle.transform.FindChildRecursive("DivisionsText").GetComponent<Text>();
        divisionsText.text = Singleton<TextManager>.Instance["TXT_01044"];
        PrizeText = topTitle.transform.FindChildRecursive("PrizeText").GetComponent<Text>();
        PrizeText.text = Singleton<TextManager>.Instance["TXT_01045"];
        topTitle.text = Singleton<TextManager>.Instance["TXT_00296"];
        backBtn.onClick.AddListener(() =>
        {
            // backType is set before the view switch, so it already holds 2 when the ranking view
            // opens.
            backType = 2;
            Singleton<ViewManager>.Instance.SwitchView("League/RankingView1");
            VC_League.delayTime = 0;
        }
        );

    }
    public override void OnLeave()
    {
        base.OnLeave();
    }
    /// <summary>
    /// Rows are read from last to first and row 0 is never read, so the highest table row becomes
    /// the first child; for example, 11 rows give i = 10 down to 1. Rows whose column 0 is not an
    /// unsigned integer are skipped. Columns used: 0 is the level ID, 1 a text key for the name, 14
    /// an icon name, 15 the benefit and 16 the gem count.
    /// </summary>
    public void LoadLeagueGroup()
    {
        leagueData = ReadExcel.GameReadExcel(leaguePath);
        int amount = leagueData.Tables[0].Rows.Count;
        for (int i = amount - 1; i >= 1; i--)
        {
            UInt32 ID;
            if (!UInt32.TryParse(leagueData.Tables[0].Rows[i][0].ToString(), out ID))
            {
                continue;
            }
            GameObject itemObj = UnityEngine.Object.Instantiate(leagueItemObj);
            Image gemImage = itemObj.transform.FindChildRecursive("GemIcon").GetComponent<Image>();
            Animator animator = gemImage.transform.parent.GetComponent<Animator>();
            Text gemText = itemObj.transform.FindChildRecursive("GemNum").GetComponent<Text>();
            Button CollectButton = itemObj.transform.FindChildRecursive("CollectButton").GetComponent<Button>();
            var collectButtonText = CollectButton.transform.GetComponentInChildren<Text>();
            collectButtonText.text = Singleton<TextManager>.Instance["TXT_00172"];

            // Matched on LeagueLv equal to this row's ID; it is read only for reached levels with
            // a nonzero gem reward.
            LeagueLvRewardItem leagueLvReward = Singleton<DataCenter>.Instance.leagueLvRewardItems.Find(o => o.LeagueLv == ID);
            gemText.text = leagueData.Tables[0].Rows[i][16].ToString();
            // A zero gem reward hides the reward UI; the row is still built and shown.
            if(int.Parse(gemText.text)==0)
            {
                animator.gameObject.SetActive(false);
                CollectButton.gameObject.SetActive(false);
            }
            else
            {
                CollectButton.gameObject.SetActive(true);
                animator.gameObject.SetActive(true);
                animator.enabled = false;
            }
            // Three outcomes: reached and already collected gives a gray gem and no button;
            // reached and not collected gives an animated gem and an active button; anything else
            // gives a white, non-gray gem with the button hidden.
            if (int.Parse(gemText.text) != 0 && Singleton<DataCenter>.Instance.MaxLeagueLv >= ID)
            {
                if (leagueLvReward.Getted == true)//   does it has getted
                {
                    CollectButton.gameObject.SetActive(false);
                    gemImage.GetComponent<GrayImage>().SetGrayEnable(true);
                    gemText.color = Color.gray;
                }
                else
                {
                    animator.enabled = true;
                    gemText.color = Color.white;
                    gemImage.GetComponent<GrayImage>().SetGrayEnable(false);
                    CollectButton.gameObject.SetActive(true);
                    // Clearing old listeners leaves exactly one collect handler on the button.
                    CollectButton.onClick.RemoveAllListeners();
                    // The click sends the request for this level and updates the row at once; the
                    // reply case in ReciveMessage does nothing. It then opens the gift window with
                    // one diamond item whose number is the parsed gem text.
                    CollectButton.onClick.AddListener(() =>
                    {
                        GetLeagueLvReward mesg = new GetLeagueLvReward() { LeagueLv = ID };
                        Singleton<Game>.Instance.SendExternalMsg(mesg);
                        CollectButton.gameObject.SetActive(false);
                        animator.enabled = false;
                        gemImage.GetComponent<GrayImage>().SetGrayEnable(true);
                        List<VC_GiftItem> giftItemList = new List<VC_GiftItem>();
                        VC_GiftItem giftItem = new VC_GiftItem();
                        giftItem.id = Singleton<ECSIndexHelper>.Instance.GetDiamondGlobalId();
                        giftItem.number = int.Parse(gemText.text);
                        giftItemList.Add(giftItem);
                        CartasGift.openCartasInfo = false;
                        Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftItemList, null);
                    });
                }

            }
            else
            {
                gemText.color = Color.white;
                gemImage.GetComponent<GrayImage>().SetGrayEnable(false);
                CollectButton.gameObject.SetActive(false);
            }

            itemObj.transform.SetParent(leagueContent);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = new Vector3(itemObj.transform.position.x, itemObj.transform.position.y, 0);
            // These fields are overwritten for every row, so after the loop they point at the last
            // row built.
            leagueIcon = itemObj.transform.FindChildRecursive("LeagueIcon").GetComponent<Image>();
            leagueLevelName = itemObj.transform.FindChildRecursive("LeagueLevelName").GetComponent<Text>();
            leagueBenefit = itemObj.transform.FindChildRecursive("LeagueBenefit").GetComponent<Text>();
            Identifier = itemObj.transform.FindChildRecursive("PlayerIdentifier");
            madel = itemObj.transform.FindChildRecursive("Madel");
            tipText = itemObj.transform.FindChildRecursive("TipText").GetComponent<Text>();
            //-----------------头像
            string url = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.HeadIcon;
            RawImage sprite = Identifier.transform.GetComponent<RawImage>();
            // Facebook head icons arrive later through the SpritePool callback; any other head
            // icon uses the shared head render texture right away.
            if (url.IsFaceBook())
            {
                Action<Texture> action = (t) =>
                {
                    sprite.texture = t;
                };
                Singleton<SpritePool>.Instance.SetHeadIcon(action, url);
            }
            else
            {
                sprite.texture = HeadSculpture.Instance.myHeadRt;
            }
            //-----------
            madel.gameObject.SetActive(false);
            objList.Add(madel);
            gameObjectList.Add(itemObj.transform);
            string spriteName = leagueData.Tables[0].Rows[i][14].ToString().Trim();

            tipText.text = "/" + Singleton<TextManager>.Instance["TXT_00686"];
            leagueIcon.sprite = ResourceManager.Instance.Load<Sprite>("UI/LeagueIcon/" + spriteName);
            leagueIcon.SetNativeSize();
            leagueIcon.transform.localScale = Vector3.one * 0.5f;
            leagueLevelName.text = Singleton<TextManager>.Instance[leagueData.Tables[0].Rows[i][1].ToString().Trim()];
            // Column 15 is parsed with the invariant culture and multiplied by 60; for example,
            // 0.5 shows as "+30".
            leagueBenefit.text = "+" + (Convert.ToSingle(leagueData.Tables[0].Rows[i][15], System.Globalization.CultureInfo.InvariantCulture)*60).ToString().Trim();
            // The medal appears on the row whose table index equals currentlevel, not on the row
            // matched by ID.
            if (currentlevel == i)
            {
                madel.gameObject.SetActive(true);
            }
        }
        // Waiting one frame lets the layout size the new rows before the scroll position is
        // computed.
        StartCoroutine(SetPos());
    }
    IEnumerator SetPos()
    {
        yield return null;
        Singleton<DataCenter>.Instance.isShowNotification = true;
        // The target row index is 9 - currentlevel; for example, level 3 gives row 6.
        leagueScrollView.verticalNormalizedPosition = GetNormalizedPosByPageIndex(9 - currentlevel);
    }



    /// <summary>
    /// Index 0 means the top and returns 1; otherwise index is 1-based over the content's children.
    /// Pivots are centered so anchoredPosition.y is the row's center. The result is 1 - (|y| -
    /// viewport/2) / (content - viewport); with viewport 400, content 2000 and y = -600 this is 1 -
    /// 400/1600 = 0.75. The value is not clamped here.
    /// </summary>
    private float GetNormalizedPosByPageIndex(int index)
    {

        if (index == 0)
        {
            return 1f;
        }
        /*更改pivot*/
        if ((null == allRectTransforms || leagueContent.transform.childCount != allRectTransforms.Count))
        {
            allRectTransforms = new List<RectTransform>();
            foreach (Transform Child in leagueContent.transform)
            {
                allRectTransforms.Add(Child.GetComponent<RectTransform>());
            }
            allRectTransforms.ForEach(r => r.pivot = Vector2.one * 0.5f);
        }
        else
        {
            allRectTransforms.ForEach(r => r.pivot = Vector2.one * 0.5f);
        }

        // Index 1 is the first child, hence index - 1.
        RectTransform target = allRectTransforms[index - 1];
        float targetPivotY = target.anchoredPosition.y;

        float halfHeight = leagueScrollView.viewport.rect.height / 2f;

        float contentHeight = leagueContent.GetComponent<RectTransform>().rect.height;
        float pos = 1f - (Mathf.Abs(targetPivotY) - halfHeight) / (contentHeight - leagueScrollView.viewport.rect.height);
        return pos;

    }
    /// <summary>
    /// Makes sure setPos1 starts only once, on the first render update.
    /// </summary>
    private bool isLoaded;
    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();
        if (!isLoaded)
        {
            StartCoroutine(setPos1());
            isLoaded = true;
        }
    }
    void GUidEnd()
    {
        maskImage.gameObject.SetActive(false);
        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.LeagueGuid);
        Archive.SetGuidLevel(GuidLevel.FirsMatch);
    }
    IEnumerator setPos1()
    {
        yield return null;
        // Index counts from the list end; for example, with 10 rows, level 1 gives 10, which is
        // above 10 - 2, so it is clamped to 8; level 9 gives 2, which is below 3, so the position
        // is left unchanged.
        int index = gameObjectList.Count + 1 - currentlevel;
        if (index < 3)
        {
            //nothing to do 
        }
        else if (index > gameObjectList.Count - 2)
        {
            index = gameObjectList.Count - 2;
            leagueScrollView.verticalNormalizedPosition = GetNormalizedPosByPageIndex(index);
        }
        else
        {
            leagueScrollView.verticalNormalizedPosition = GetNormalizedPosByPageIndex(index);
        }
    }
    public override void ReciveMessage(IMessage message)
    {
        OPCODE_GAME opCode = message.OpCode();
        switch (opCode)
        {


            case OPCODE_GAME.OpGetLeagueLvReward:
                {



                }
                break;
        }
    }
}
/// <summary>
/// Keeps a single action; each OnPointDown call replaces the previous one, and a pointer press runs
/// it only when one is set.
/// </summary>
public class OnPoint : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler
{
    private Action action;
    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (action != null)
        {
            action();
        }
    }

    public void OnPointDown(Action action)
    {
        this.action = action;
    }
}
