/*
 * Shows the club match ranking window: it caches its UI elements once on open, fills the labels
 * with localized text, and then runs three independent updaters. A coroutine steps through six
 * reward brackets every two seconds and shows one page-indicator dot for each. The club list is
 * built from the match group data in DataCenter, or a hint is shown when there is none. A timer
 * registered with a one-second interval redraws the remaining match time. OnClose cancels that
 * timer.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using Pk2Proto;
using Google.Protobuf;
using Google.Protobuf.Collections;

public class Win_ClubRank : UIWindowBase {

	private Text titleText;
	private Text remainTimeText;
	private Image clubRankImage;
	private Text cdrAwardText;
	private Text viceCdrAwardText;
	private Text memberAwardText;

	public ScrollRect clubScrollView;
	private Text rank;
	private Text cdrCoinAward;
	private Text viceCdrCoinAward;
	private Text memberCoinAward;
	private Text cdrDiamondAward;
	private Text viceCdrDiamondAward;
	private Text memberDiamondAward;
	private Text rankText;
	private Text clubText;
	private Text nationText;
	private Text memberText;
	private Text fansText;
	private Text tipText;
	private Text matchRewardText;
	private List<Image> pagePointList= new List<Image>();
	private List<ClubMatchAward> clubMatchAwardsList =new List<ClubMatchAward>();
	private List<Text> textList = new List<Text>();
	private Transform clubContent;
	/// <summary>
	/// Current reward page, shared by PlayAni and PageAni; PlayAni wraps it back to 0 after 5, so
	/// it stays in the range 0–5.
	/// </summary>
	private int index=0;
	private Color c;
	private Timer showRemainTimeTimer;
	public override bool EnabledBlock{
		get{return false;}
	}
	/// <summary>
	/// Reading this property has a side effect: it switches to the main view, then returns false.
	/// </summary>
	public override bool EscKeyBack{
		get{
			Singleton<ViewManager>.Instance. SwitchView("Main/MainView");
			return false;
		}
	}
	public override void OnOpen (params object[] paras)
	{
		base.OnOpen (paras);
		// Looks up PagePoint1 to PagePoint6, so list slot i holds the dot for page i (slot 0 is
		// PagePoint1).
		for (int i = 1; i < 7; i++) {
			Image pagePoint = transform.FindChildRecursive ("PagePoint" + i).GetComponent<Image> ();
			pagePointList.Add (pagePoint);
		}
		// PageAni indexes this list with values 0–5, so the award message must hold at least six
		// entries or the first page change throws.
		for (int i = 0; i < Singleton<DataCenter>.Instance.clubMatchAwardsMsg.Awards.Count;i++) 
		{
			clubMatchAwardsList.Add (Singleton<DataCenter>.Instance.clubMatchAwardsMsg.Awards [i]);
		}
		titleText = transform.FindChildRecursive ("TitleText").GetComponent<Text>();
		remainTimeText =transform.FindChildRecursive ("RemainTimeText").GetComponent<Text>();
		tipText =transform.FindChildRecursive ("TipText").GetComponent<Text>();
		// Hidden by default; LoadClubGroupInfo shows it only when no match group data exists.
		tipText.gameObject.SetActive (false);
		cdrAwardText = transform.FindChildRecursive ("CdrAwardText").GetComponent<Text>();
		viceCdrAwardText = transform.FindChildRecursive("ViceCdrAwardText").GetComponent<Text>();
		memberAwardText = transform.FindChildRecursive("MemberAwardText").GetComponent<Text>();
		rank = transform.FindChildRecursive("Rank").GetComponent<Text>();
		cdrCoinAward = transform.FindChildRecursive ("CdrCoinAward").GetComponent<Text> ();
		viceCdrCoinAward = transform.FindChildRecursive ("ViceCdrCoinAward").GetComponent<Text> ();
		memberCoinAward = transform.FindChildRecursive ("MemberCoinAward").GetComponent<Text> ();
		cdrDiamondAward = transform.FindChildRecursive ("CdrDiamondAward").GetComponent<Text> ();
		viceCdrDiamondAward = transform.FindChildRecursive ("ViceCdrDiamondAward").GetComponent<Text>();
		memberDiamondAward = transform.FindChildRecursive ("MemberDiamondAward").GetComponent<Text>();
		matchRewardText = transform.FindChildRecursive ("MatchRewardText").GetComponent<Text>();
		textList.Add (cdrCoinAward);
		textList.Add (viceCdrCoinAward);
		textList.Add (memberCoinAward);
		textList.Add (cdrDiamondAward);
		textList.Add (viceCdrDiamondAward);
		textList.Add (memberDiamondAward);
		rankText = transform.FindChildRecursive("RankText").GetComponent <Text>();
		clubText = transform.FindChildRecursive ("ClubText").GetComponent<Text>();
		nationText = transform.FindChildRecursive ("NationText").GetComponent<Text>();
		memberText = transform.FindChildRecursive ("MemberText").GetComponent<Text>();
		fansText = transform.FindChildRecursive ("FansText").GetComponent<Text>();
		clubScrollView = transform.FindChildRecursive ("ClubScrollView").GetComponent<ScrollRect>();
		clubContent = transform.FindChildRecursive ("ClubContent");
		titleText.text = Singleton<TextManager>.Instance ["TXT_00359"];
		matchRewardText.text = Singleton<TextManager>.Instance ["TXT_00438"];
		cdrAwardText.text = Singleton<TextManager>.Instance ["TXT_00407"];
		viceCdrAwardText.text = Singleton<TextManager>.Instance ["TXT_00408"];
		memberAwardText.text= Singleton<TextManager>.Instance ["TXT_00409"];
		rankText.text = Singleton<TextManager>.Instance["TXT_00303"];
		nationText.text=Singleton<TextManager>.Instance ["TXT_00328"];
		clubText.text = Singleton<TextManager>.Instance ["TXT_00319"];
		memberText.text = Singleton<TextManager>.Instance ["TXT_00405"];
		fansText.text = Singleton<TextManager>.Instance ["TXT_00320"];
		c = memberDiamondAward.color;
		// Must run after the award Text fields are cached: StartCoroutine runs PlayAni up to its
		// first yield at once, and that step already writes those fields through PageAni(0).
		AwardFun ();
		LoadClubGroupInfo ();
		// ShowRemainTime also runs under this timer; OnClose cancels it through this handle.
		showRemainTimeTimer = Timer.Register (1f, ShowRemainTime, null, null, false, false, null);	
	}

	private void AwardFun()
	{	
		StartCoroutine (PlayAni());
	}
	/// <summary>
	/// Page 0 is shown at once, and index becomes 1 through the post-increment. Each two-second
	/// wait then shows the page at index and advances it, so the order is 0,1,2,3,4,5,0,… without
	/// end. The loop has no exit; the coroutine lasts as long as the component running it.
	/// </summary>
	IEnumerator  PlayAni()
	{
		bool isPlayAni = true;
		PageAni (index++);	
		while (isPlayAni) {
			yield return new WaitForSeconds (2f);
			PageAni (index);	
			index++;
			if (index >= 6) 
			{
				index = 0;
			}
		}
	}

	/// <summary>
	/// Shows only the dot for the given page, then writes that bracket's rank label and six reward
	/// amounts. A single rank gets an ordinal suffix: 1→"1st", 2→"2nd", 3→"3rd", and any other
	/// value, such as 7, gets "th" ("7th"). A range always uses "th" on both ends, so 4–10 gives
	/// "4th-10th".
	/// </summary>
	public void PageAni(int index)
	{
		for (int i = 0; i < pagePointList.Count; i++) 
		{
			if (index == i) {
				pagePointList [i].gameObject.SetActive (true);
			} else {
				pagePointList [i].gameObject.SetActive (false);
			}
		}
		int rankStart = clubMatchAwardsList [index].RankStart;
		int rankEnd=clubMatchAwardsList [index].RankEnd;
		if (rankStart == rankEnd ) {
			if (rankStart == 1) {
				rank.text= rankStart+"st";
			} else if (rankStart == 2) {
				rank.text= rankStart+"nd";
			} else if (rankStart == 3) 
			{
				rank.text= rankStart+"rd";
			} else 
			{
				rank.text= rankStart+"th";
			}
		}else 
		{
			rank.text = rankStart+"th-"+rankEnd+"th";
		}

		cdrCoinAward.text = clubMatchAwardsList [index].CdrCoin.ToString ();
		viceCdrCoinAward.text = clubMatchAwardsList [index].ViceCdrCoin.ToString ();
		memberCoinAward.text = clubMatchAwardsList [index].MemberCoin.ToString ();
		cdrDiamondAward.text = clubMatchAwardsList [index].CdrDiamon.ToString ();
		viceCdrDiamondAward.text = clubMatchAwardsList [index].ViceCdrDiamond.ToString ();
		memberDiamondAward.text = clubMatchAwardsList [index].MemberDiamond.ToString ();
	}

    /// <summary>
    /// With group data, one row item is added per entry, in list order, with a 1-based position
    /// (entry 0 is shown as rank 1).
    /// </summary>
    public void LoadClubGroupInfo()
    {
        if (Singleton<DataCenter>.Instance.clubMatchGroupMsg != null)
        {
            int clubCount = Singleton<DataCenter>.Instance.clubMatchGroupMsg.MatchGroup.Count;

            for (int i = 0; i < clubCount; i++)
            {
                VC_ClubRankItem clubRankItem = Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_ClubRankItem>(clubContent);
                clubRankItem.SetClubRankInfo(Singleton<DataCenter>.Instance.clubMatchGroupMsg.MatchGroup[i], i + 1);
            }
        }
        else
        {
            tipText.gameObject.SetActive(true);

			// The hint depends on why there is no group. If the club is short of the minimum
			// member count, the shortfall fills the localized format: minimum 10 with 7 members
			// gives 3. Otherwise a general text is shown.
			if (Singleton<DataCenter>.Instance.clubConfigMsg.ClubMatchMinMemberCount > Singleton<DataCenter>.Instance.myClubDataMsg.Members.Count)
			{
				tipText.text = string.Format (Singleton<TextManager>.Instance ["TXT_00423"], Singleton<DataCenter>.Instance.clubConfigMsg.ClubMatchMinMemberCount - Singleton<DataCenter>.Instance.myClubDataMsg.Members.Count);
			}
			else 
			{
               tipText.text = Singleton<TextManager>.Instance["TXT_00495"];
			}


            // Clamped movement keeps the empty list from being dragged or bouncing.
            clubScrollView.movementType = ScrollRect.MovementType.Clamped;
        }
    }

	public void ShowRemainTime () 
    {
        // Finds the label again if it is missing, since the timer can call this method
        // independently of OnOpen.
        if (remainTimeText == null)
        {
			remainTimeText = transform.FindChildRecursive("RemainTimeText").GetComponent<Text>();
		}
		if(Singleton<DataCenter>.Instance.clubRemainTime>0)
		{
		// clubRemainTime is read as seconds; seconds are never shown. For example, 93784 s gives 1
		// day, 2 h, 3 min, which falls into the last branch as "01"+day+"02"+hour+"03"+min. Under
		// one day only hours and minutes are shown. Whole days with 0 minutes show days and hours
		// only.
		TimeSpan remainedSeconds = TimeSpan.FromSeconds(Singleton<DataCenter>.Instance.clubRemainTime);
		double day = remainedSeconds.Days;
		double hour = remainedSeconds.Hours;
		double minute = remainedSeconds.Minutes;
		string remainTime = Singleton<TextManager>.Instance ["TXT_00406"];
		string dayString = Singleton<TextManager>.Instance ["TXT_00298"];
		string hourString = Singleton<TextManager>.Instance ["TXT_00299"];
		string minuteString = Singleton<TextManager>.Instance ["TXT_00300"];
		if ((int)day == 0) 
		{
			remainTimeText.text = remainTime + ((int)hour).ToString ().PadLeft (2, '0') + hourString + ((int)minute).ToString ().PadLeft (2, '0') + minuteString;
		} else if((int)minute==0)
		{
				remainTimeText.text = remainTime + ((int)day).ToString ().PadLeft (2, '0') + dayString + ((int)hour).ToString ().PadLeft (2, '0') + hourString;
		}             
		else 
		{
			 remainTimeText.text = remainTime + ((int)day).ToString ().PadLeft (2, '0') + dayString + ((int)hour).ToString ().PadLeft (2, '0') + hourString + ((int)minute).ToString ().PadLeft (2, '0') + minuteString;
		}
	}else
		{
			// A zero or negative remaining time blanks the label with spaces.
			remainTimeText.text = "  ";
		}
	}
	public override void OnClose ()
    {
		base.OnClose ();
        if (showRemainTimeTimer != null)
        {
			Timer.Cancel (showRemainTimeTimer);
		}
	}
}
