/*
 * Shows the weekly league result. On open it fills the localized labels and uses the player's
 * previous league level as a row index into the League design table to show that league's name and
 * icon. It also shows the last rank. Rewards come from DataCenter.GetRewardId for the current
 * league level and that rank. The reward count picks one of four prebuilt slot layouts, and a
 * CommodityItem clone is placed in each slot child, scaled to the slot's width. Closing the window
 * stores 1 through Archive.SetNeedShowLeagueImage.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;
using System.Data;
using Pk2Proto;
using static VC_League;

public class Win_WeekLeagueResultView1 : UIWindowBase
{
    private static string leaguePath = "DataDesign/League";
    private Button ensureBtn;
    private Text title;
    private Text leagueLevelText;
    private Image leagueImage;
    private Text rankText;
    private Text rankValue;
    private Text rewardText;
    private Text notificationText;
    private Text ensureText;
    private Transform rewardDummy1;
    private Transform rewardDummy2;
    private Transform rewardDummy3;
    private Transform rewardDummy4;
    private List<GameObject> items = new List<GameObject>(4);
    private GameObject _item = null;
    /// <summary>
    /// Loads the CommodityItem prefab on first use and caches it, so later slots reuse the same
    /// asset.
    /// </summary>
    private GameObject Item
    {
        get
        {
            if (_item == null)
                _item = ResourceManager.Instance.Load<GameObject>("UIPrefab/CommodityItem");
            return _item;
        }
    }

    public DataSet leagueData;
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Singleton<DataCenter>.Instance.isShowNotification = true;
        title = transform.FindChildRecursive("Title").GetComponent<Text>();
        leagueLevelText = transform.FindChildRecursive("LeagueLevelText").GetComponent<Text>();
        leagueImage = transform.FindChildRecursive("LeagueImage").GetComponent<Image>();
        rankText = transform.FindChildRecursive("RankText").GetComponent<Text>();
        rankValue = transform.FindChildRecursive("RankValue").GetComponent<Text>();
        rewardText = transform.FindChildRecursive("RewardText").GetComponent<Text>();
        rewardDummy1 = rewardText.transform.FindChildRecursive("Reward1");
        rewardDummy2 = rewardText.transform.FindChildRecursive("Reward2");
        rewardDummy3 = rewardText.transform.FindChildRecursive("Reward3");
        rewardDummy4 = rewardText.transform.FindChildRecursive("Reward4");
        notificationText = transform.FindChildRecursive("NotificationText").GetComponent<Text>();
        ensureText = transform.FindChildRecursive("EnsureText").GetComponent<Text>();

        ensureBtn = transform.FindChildRecursive("EnsureBtn").GetComponent<Button>();
        ensureBtn.onClick.AddListener(()=> 
        {
            CloseWindow();
        });

        title.text = (string)Singleton<TextManager>.Instance["TXT_00302"];
        rankText.text = (string)Singleton<TextManager>.Instance["TXT_00303"];
        rewardText.text = (string)Singleton<TextManager>.Instance["TXT_00304"];
        notificationText.text = (string)Singleton<TextManager>.Instance["TXT_00305"];
        ensureText.text = (string)Singleton<TextManager>.Instance["TXT_00173"];
        int lastLvel = Singleton<DataCenter>.Instance.lastLeagueLv;

        // Table 0 of the League sheet is indexed by row number equal to the league level. Column 1
        // holds a text key for the league name, and column 14 holds an icon sprite name.
        leagueData = ReadExcel.GameReadExcel(leaguePath);

        leagueLevelText.text = (string)Singleton<TextManager>.Instance[leagueData.Tables[0].Rows[lastLvel][1].ToString()];

        string iconName = leagueData.Tables[0].Rows[lastLvel][14].ToString().Trim();

        leagueImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/LeagueIcon/"+iconName);
        leagueImage.SetNativeSize();

        rankValue.text = Singleton<DataCenter>.Instance.lastRank.ToString();
        // The rank is parsed back from the label text to get the int that the reward lookup needs.
        int value = Int32.Parse(rankValue.text);
        List<LeagueRewardContent> r = Singleton<DataCenter>.Instance.GetRewardId(Singleton<DataCenter>.Instance.playerLeagueLevel, value, QualificationZoneType.QZUp);
        if (r != null && r.Count > 0)
        {
            // Reward1 to Reward3 serve exactly 1 to 3 rewards, and any count of 4 or more uses
            // Reward4. For example, 2 rewards pick Reward2 and fill its children 0 and 1.
            Transform rewardParent = rewardDummy4;
            if (r.Count == 1)
                rewardParent = rewardDummy1;
            else if (r.Count == 2)
                rewardParent = rewardDummy2;
            else if (r.Count == 3)
                rewardParent = rewardDummy3;

            ECSIndexes.Types.IndexType indexType = ECSIndexes.Types.IndexType.Equipment;
			for (int i = 0; i < r.Count; i++) 
            {
				var preSizeDelta = rewardParent.GetChild (i) as RectTransform;
				GameObject newObj = GameObject.Instantiate<GameObject> (Item, preSizeDelta, false);
				items.Add (newObj);
				var objRect = newObj.transform as RectTransform;
				// Scales the clone uniformly so its width matches the slot's. A 100-wide slot and
				// a 200-wide prefab give a scale of 0.5, and the clone is then moved onto the
				// slot's world position.
				float scaleValue = preSizeDelta.sizeDelta.x / objRect.sizeDelta.x;
				objRect.localScale = Vector3.one * scaleValue;
				objRect.position = preSizeDelta.position;
                newObj.GetComponent<CommodityItem>().SetCartasGiftInfo(r[i].Id, r[i].Count, r[i].IdStr);
            }
		}
        else
        {
            
        }
    }

    public override void OnClose() 
    {
        base.OnClose();
        Archive.SetNeedShowLeagueImage(1);
    }

    public override bool EscKeyBack
    {
        get
        {
            // Pressing Esc may close this window.
            return true;
        }
    }
}
