/*
 * Shows the league ladder: one list item for every valid row of the League table, with a medal on
 * the player's previous league. If the league changed, the medal is animated onto the new league's
 * item. OnOpen takes an Action<Vector2> as its first parameter and builds the items. SetPos then
 * waits a frame, scrolls the list to the previous league and starts PlayAniOne. PlayAniOne passes
 * the scroll view's normalized position to that callback and closes the window. It does this at
 * once when the level did not change, or otherwise after the medal move and a two-second timer.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;
using System.Data;
using static VC_League;

public class Win_WeekLeagueResultView3 : UIWindowBase
{
    private static string leaguePath = "DataDesign/League";
    private GameObject leagueItemObj;
    private Transform leagueContent;
    private Transform leagueGroup;
    private Transform leagueTop;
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
    /// <summary>
    /// The previous and current league levels are read from DataCenter when the window object is
    /// created.
    /// </summary>
    private int beforlevel = Singleton<DataCenter>.Instance.lastLeagueLv;
    private int laterlevel = Singleton<DataCenter>.Instance.currentLeagueLv;
    private DataSet leagueData;
    /// <summary>
    /// gameObjectList holds each created item and objList holds that item's medal. Both are in
    /// creation order, which runs from the last table row up to row 1.
    /// </summary>
    private List<Transform> gameObjectList = new List<Transform>();
    private List<Transform> objList = new List<Transform>();
    private List<RectTransform> allRectTransforms;
    private float time = 0.25f;
    private bool isLoaded;
    private Action<Vector2> endAction;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        endAction = paras[0] as Action<Vector2>;
        Initial();
        LoadLeagueGroup();
    }

    private void Initial()
    {
        leagueContent = transform.FindChildRecursive("LeagueItemContent");
        leagueScrollView = transform.FindChildRecursive("LeagueScrollView").GetComponent<ScrollRect>();
        maskImage = transform.FindChildRecursive("MaskImage").GetComponent<Image>();
        maskImage.gameObject.SetActive(false);
        leagueItemObj = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/LeagueItem");
        topTitle = transform.FindChildRecursive("TopTitle").GetComponent<Text>();
        topTitle.text = (string)Singleton<TextManager>.Instance["TXT_00296"];
    }

    private void LoadLeagueGroup()
    {
        leagueData = ReadExcel.GameReadExcel(leaguePath);
        int rowCount = leagueData.Tables[0].Rows.Count;
        // Walks the rows from the last one down to index 1. Row 0 is skipped, and so is any row
        // whose column 0 is not an unsigned integer. The highest row therefore becomes the first
        // child of the content.
        for (int i = rowCount - 1; i >= 1; i--) //从第二行开始
        {
            uint id;
            if (!uint.TryParse(leagueData.Tables[0].Rows[i][0].ToString(), out id))
                continue;
            GameObject leagueItem = GameObject.Instantiate(leagueItemObj);
            Text playerGemNum = leagueItem.transform.FindChildRecursive("GemNum").GetComponent<Text>();
            Button playerCollectBtn = leagueItem.transform.FindChildRecursive("CollectButton").GetComponent<Button>();
            // Hides the gem count group and the collect button, which this view does not use.
            playerGemNum.transform.parent.gameObject.SetActive(false);
            playerCollectBtn.gameObject.SetActive(false);
            leagueItem.transform.SetParent(leagueContent);
            leagueItem.transform.localScale = Vector3.one;
            leagueItem.transform.localPosition =
                new Vector3(leagueItem.transform.position.x, leagueItem.transform.position.y, 0);

            leagueIcon = leagueItem.transform.FindChildRecursive("LeagueIcon").GetComponent<Image>();
            leagueLevelName = leagueItem.transform.FindChildRecursive("LeagueLevelName").GetComponent<Text>();
            leagueBenefit = leagueItem.transform.FindChildRecursive("LeagueBenefit").GetComponent<Text>();
            Identifier = leagueItem.transform.FindChildRecursive("PlayerIdentifier");
            madel = leagueItem.transform.FindChildRecursive("Madel");
            tipText = leagueItem.transform.FindChildRecursive("TipText").GetComponent<Text>();
            // Every item's PlayerIdentifier RawImage gets the player's head icon, set through the
            // SetHeadIcon callback.
            var headIconName = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.HeadIcon;
            var sprite = Identifier.transform.GetComponent<RawImage>();
            Singleton<SpritePool>.Instance.SetHeadIcon((t) =>
            {
                sprite.texture = t;
            }, headIconName);

            // Medals start hidden. Only the item whose id equals the previous level shows its
            // medal.
            madel.gameObject.SetActive(false);
            objList.Add(madel);
            gameObjectList.Add(leagueItem.transform);
            string icon_name_value = leagueData.Tables[0].Rows[i][14].ToString().Trim();
            tipText.text = "/"+(string)Singleton<TextManager>.Instance["TXT_00686"];
            leagueIcon.sprite = ResourceManager.Instance.Load<Sprite>("UI/LeagueIcon/" + icon_name_value);
            leagueIcon.SetNativeSize();
            leagueIcon.transform.localScale = Vector3.one * 0.5f;
            leagueLevelName.text = (string)Singleton<TextManager>.Instance[leagueData.Tables[0].Rows[i][1].ToString().Trim()];

            // The benefit shows column 15 times 60 with a plus sign, so 0.25 shows as +15.
            leagueBenefit.text = ("+" + (float.Parse(leagueData.Tables[0].Rows[i][15].ToString(), System.Globalization.CultureInfo.InvariantCulture) * 60).ToString().Trim());
            if (beforlevel == id)
                madel.gameObject.SetActive(true);
        }

        StartCoroutine(SetPos());

    }

    private System.Collections.IEnumerator SetPos()
    {
        // Waits one frame so the newly added items have been laid out before their positions are
        // measured.
        yield return null;
        Singleton<DataCenter>.Instance.isShowNotification = true;
        // When rows 1 to 10 hold ids 1 to 10, previous level 3 gives index 8. That is the 1-based
        // child position of that league, because the items run from highest to lowest.
        int index = gameObjectList.Count + 1 - beforlevel;
        leagueScrollView.verticalNormalizedPosition = GetNormalizedPosByPageIndex(index);
        StartCoroutine(PlayAniOne());
    }

    private float GetNormalizedPosByPageIndex(int index)
    {
        // Index 0 maps straight to 1, the top of the list, before any item is looked up.
        if (index == 0)
            return 1;
        // The RectTransform cache is rebuilt whenever the content's child count no longer matches
        // it.
        if (allRectTransforms == null || leagueContent.transform.childCount != allRectTransforms.Count)
        {
            allRectTransforms = new List<RectTransform>();
            foreach (Transform child in leagueContent.transform)
            {
                allRectTransforms.Add(child.GetComponent<RectTransform>());
            }
            allRectTransforms.ForEach(r =>
            {
                r.pivot = Vector2.one * 0.5f;
            });
        }
        else
        {
            allRectTransforms.ForEach(r =>
            {
                r.pivot = Vector2.one * 0.5f; //为了计算距离
            });
        }


        // With centered pivots, anchoredPosition.y is the item's center, which the formula below
        // measures from the content top.
        RectTransform item = allRectTransforms[index - 1];
        float itemMinoffsetY = item.anchoredPosition.y;
        float viewMinoffesetY = leagueScrollView.viewport.rect.height / 2;
        float leagueContentOffsetY = leagueContent.GetComponent<RectTransform>().rect.height;
        // Converts the item's distance from the top, minus half the viewport, into a 0 to 1 scroll
        // value where 1 is the top. For example, a center at -900 with a 400 viewport and 2000 of
        // content gives 1 - (900-200)/1600 = 0.5625.
        float value = 1 - ((Mathf.Abs(itemMinoffsetY) - viewMinoffesetY) / (leagueContentOffsetY - leagueScrollView.viewport.rect.height));
        return value;
    }

    private System.Collections.IEnumerator PlayAniOne()
    {
        ScrollRect scrollRect = leagueScrollView;
        if (beforlevel == laterlevel)
        {
            endAction(leagueScrollView.normalizedPosition);
            CloseWindow();
            yield break;
        }
        // Maps a level to its objList index as count - level, which lines up with the reversed list.
        int beforeIndex = objList.Count - beforlevel;
        // With 10 medals, previous level 3 gives 0-based index 7 and current level 4 gives index
        // 6.
        int laterIndex = objList.Count - laterlevel;
        // Vertical scrolling is locked during the medal animation and turned back on in the move's
        // completion callback.
        scrollRect.vertical = false;
        yield return new WaitForSeconds(1);
        // The medal is reparented to the object named Canvas so it can travel outside the scroll
        // viewport, and it grows to 1.2 scale over 0.25 seconds.
        Transform canvas = GameObject.Find("Canvas").transform;
        objList[beforeIndex].transform.SetParent(canvas);
        objList[beforeIndex].transform.DOScale(1.2f, time);
        yield return new WaitForSeconds(1);
        // Moves the medal to the target medal's world position over one second. It then shrinks
        // back, joins the target's parent, and two seconds later the callback gets the final
        // scroll position and the window closes.
        objList[beforeIndex].transform.DOMove(objList[laterIndex].position, 1).OnComplete(() =>
        {
            objList[beforeIndex].transform.DOScale(1, time);
            objList[beforeIndex].transform.SetParent(objList[laterIndex].parent.transform);
            scrollRect.vertical = true;
            Timer.Register(2, () =>
            {
                endAction(leagueScrollView.normalizedPosition);
                CloseWindow();
            });
        });
    }
    
    public override bool EscKeyBack
    {
        get
        {
            return false;
        }
    }

    void Update()
    {
       
    }
}
