/*
 * Shows the daily login reward calendar and lets the player claim the current day's reward. The
 * reward can be claimed plainly or, when that day's ad multiplier is above 1, after watching a
 * video. OnOpen fills the grid from the player's DailyAwards data, then places, animates and wires
 * the claim buttons so each sends GetReward. The server's GetReward reply reaches ReciveMessage,
 * which shows the gift, advances the local claim index and swaps the claim buttons for the close
 * button. For a chest reward, it chains OpenChestAll through every chest before closing.
 */
#pragma warning disable CS0618
using Pk2Proto;
using DG.Tweening;
using Google.Protobuf;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Win_DailyLogin : UIWindowBase
{
    public Text dateText;
    public Text dailyText;
    public Text rewardText;
    public Transform grid;
    public Transform rewardDummy1;
    public Transform rewardDummy2;
    public Button RewardButton;
    public Text rewardButtonText;
    public Button RewardDoubleButton;
    public Text rewardDoubleText;
    public Button CloseButton;
	public Text tipText;

    private Animator BGAnimator;
    /// <summary>
    /// Position in chestContents of the next chest to show; reset to 0 on each reward reply.
    /// </summary>
    private int openedChestCount;

    /// <summary>
    /// Chest contents sent by the server with a chest reward, shown one after another by
    /// OpenChestAll.
    /// </summary>
    private List<ChestContent> chestContents = new List<ChestContent>();
    
    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

		tipText = transform.FindChildRecursive("TipText").GetComponent<Text>();
		tipText.text = (string)Singleton<TextManager>.Instance["TXT_00514"];
		tipText.gameObject.SetActive(false);
		BGAnimator = transform.FindChildRecursive("BG").GetComponent<Animator>();
		RewardButton = transform.FindChildRecursive("RewardButton").GetComponent<Button>();
		rewardDummy1 = transform.FindChildRecursive("RewardDummy1");
		rewardDummy2 = transform.FindChildRecursive("RewardDummy2");
		RewardDoubleButton = transform.FindChildRecursive("RewardDoubleButton").GetComponent<Button>();
		CloseButton = transform.FindChildRecursive("CloseButton").GetComponent<Button>();
		CloseButton.onClick.AddListener(CloseWindow);
		// Until a claim succeeds only the claim buttons show, so the window cannot be closed and
		// EscKeyBack stays false.
		CloseButton.gameObject.SetActive(false);
		RewardButton.gameObject.SetActive(true);
        rewardButtonText = transform.FindChildRecursive("RewardButtonText").GetComponent<Text>();
        rewardButtonText.text = (string)Singleton<TextManager>.Instance["TXT_00172"];

        // The double button's label uses the same child name as the plain one, so it is searched
        // only under that button.
        rewardDoubleText = RewardDoubleButton.transform.FindChildRecursive("RewardButtonText").GetComponent<Text>();
        
        dateText = transform.FindChildRecursive("DateText").GetComponent<Text>();
        grid = transform.FindChildRecursive("Grid");
        
        var rewardDatas = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.LoginAwardDatas;
		// Loginlastawardindex is 1-based, so the current day's data is at lastRewardIndex - 1 and
		// the value must be at least 1.
		var lastRewardIndex = (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.Loginlastawardindex;
		// A multiplier above 1 shows both buttons, with the plain one moved to the second anchor;
		// otherwise only the plain one shows at the first anchor. A multiplier of 2 labels the
		// double button with the claim text plus " x2".
		if (rewardDatas[lastRewardIndex - 1].AdsMultiplier > 1)
		{
			RewardDoubleButton.gameObject.SetActive(true);
			rewardDoubleText.text = (string)Singleton<TextManager>.Instance["TXT_00172"] + " x" + rewardDatas[lastRewardIndex - 1].AdsMultiplier;
			RewardButton.transform.position = rewardDummy2.position;
			StartCoroutine(StartAnimation(RewardButton.GetComponent<Animator>()));
			StartCoroutine(StartAnimation(RewardDoubleButton.GetComponent<Animator>()));
		}
		else
		{
			RewardButton.transform.position = rewardDummy1.position;
			RewardDoubleButton.gameObject.SetActive(false);
			StartCoroutine(StartAnimation(RewardButton.GetComponent<Animator>()));
		}

		// Each grid child is one day, fed the award at its position and its 1-based day number, so
		// the award list needs at least as many entries as the grid has children.
		for (int i=0; i<grid.childCount; i++)
        {
            grid.GetChild(i).GetComponent<SignRewardItem>().Intial();
            grid.GetChild(i).GetComponent<SignRewardItem>().SetRewardItemInfo(rewardDatas[i], i + 1);
            
        }

        // Old listeners are removed first so reopening the window does not make one click send
        // several requests.
        RewardButton.onClick.RemoveAllListeners();
        RewardButton.onClick.AddListener(() =>
        {
            GetReward message = new GetReward();
			message.VideoPlayed = false;
			Singleton<Game>.Instance.SendExternalMsg(message);
        });
        
        RewardDoubleButton.onClick.RemoveAllListeners();
        RewardDoubleButton.onClick.AddListener(() =>
        {
            // The request with VideoPlayed true is sent only from the callback handed to
            // WatchVideo.
            Singleton<AdsManager>.Instance.WatchVideo(() =>
            {
                GetReward message = new GetReward();
                message.VideoPlayed = true;
				Singleton<Game>.Instance.SendExternalMsg(message);
            });
        });

        // The range spans 14 days from the start time, written month.day hour:minute; a start of 3
        // May 09:05 gives "5.3 09:05~5.17 09:05".
        var sDateTime = GetLocalTime(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.StartAwardTime);
		var eDateTime = sDateTime + TimeSpan.FromDays(14);
		var sTime = sDateTime.Hour.ToString().PadLeft(2, '0') + ":" + sDateTime.Minute.ToString().PadLeft(2, '0');
		var eTime = eDateTime.Hour.ToString().PadLeft(2, '0') + ":" + eDateTime.Minute.ToString().PadLeft(2, '0');
        dateText.text = sDateTime.Month + "." + sDateTime.Day + " " + sTime + "~" + eDateTime.Month + "." + eDateTime.Day + " " + eTime;

    }

    /// <summary>
    /// Hides the object, waits 0.7 seconds, then shows it and plays WindowPopOut from its first
    /// frame at half speed.
    /// </summary>
    private IEnumerator StartAnimation(Animator animator)
    {
        animator.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        animator.gameObject.SetActive(true);
        animator.speed = 0.5f;
        animator.Play("WindowPopOut", 0, 0);
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        var opCode = message.OpCode();
        switch (opCode)
        {
            // The claimed item comes as LoginAwardId and LoginAwardNum and is shown as a single
            // gift.
            case OPCODE_GAME.OpGetReward:
                {
                    var getRewards = message as GetReward;
                    openedChestCount = 0;
                    var luckyId = getRewards.LoginAwardId;
                    chestContents.Clear();

                    var luckyIndexType = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(getRewards.LoginAwardId).IndexType;
                    var luckyNum = getRewards.LoginAwardNum;
                    List<VC_GiftItem> rewardContent = new List<VC_GiftItem>() {new VC_GiftItem((int)luckyId, (int)luckyNum, luckyIndexType) };

                    //是宝箱类型
                    if (luckyIndexType == ECSIndexes.Types.IndexType.ChestDrop)
                        //抽奖宝箱item组件（宝箱本身的item、宝箱内容）还是由服务端下发的
                    {
                        chestContents.AddRange(getRewards.Chest);
                        Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", false, rewardContent, new Action(() => { OpenChestAll(); }));
                    }
                    //不是宝箱类型
                    else 
                    {
						Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", false, rewardContent, null);
					}


                    // testindex is the 1-based day just claimed and testindex1 the day after; the
                    // stored index is advanced locally to match.
                    int testindex = (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.Loginlastawardindex;
                    Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.Loginlastawardindex += 1;
                    int testindex1 = testindex + 1;

					CloseButton.gameObject.SetActive(true);
					RewardButton.gameObject.SetActive(false);
					RewardDoubleButton.gameObject.SetActive(false);
					tipText.gameObject.SetActive(true);

					// Both lookups are 1-based; after the last day there is no next child to mark.
					grid.GetChild(testindex - 1).GetComponent<SignRewardItem>().SetLastRewardItemInfo();
					// With 7 children and day 7 claimed, testindex1 is 8, so no next item is
					// marked.
					if (testindex1 - 1 < grid.childCount)
						grid.GetChild(testindex1 - 1).GetComponent<SignRewardItem>().SetNextRewardItemInfo();
				}
                break;
        }
    }

	/// <summary>
	/// Each OpenChestShow window gets this method as its callback, so each call shows the next
	/// chest, and once all are shown this window closes. Two chests give: show chest 0, show chest
	/// 1, close; with none it closes at once.
	/// </summary>
	private void OpenChestAll()
    {
        if (openedChestCount >= chestContents.Count)
        {
            CloseWindow();
            return;
        }

        var chestContent = chestContents[openedChestCount];
        var action = new Action(OpenChestAll);
        Singleton<ViewManager>.Instance.OpenWindow("Chest/OpenChestShow", false, (uint)chestContent.ChestLvId, chestContent, action);
        openedChestCount++;
    }

    public override void OnClose()
    {
        base.OnClose();
        Singleton<DataCenter>.Instance.isShowLoginReward = false;
    }

    /// <summary>
    /// Appends seven zeros to turn seconds into ticks (times 10,000,000) and adds them to the Unix
    /// epoch converted to local time; 86400 becomes 864,000,000,000 ticks, one day.
    /// </summary>
    private DateTime GetLocalTime(uint timeStamp)
    {
        DateTime utcTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long timestamp = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(timestamp);
        DateTime targetDt = utcTime.Add(toNow);
        return targetDt;
    }

    /// <summary>
    /// Escape counts as closing only once the close button is showing, which happens after a claim.
    /// </summary>
    public override bool EscKeyBack
    {
        get
        {
            var bo = CloseButton.gameObject.activeSelf;
            return bo;
        }
    }
}
