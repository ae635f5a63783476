/*
 * Fills a club detail panel from a ClubRecord and reacts when a join attempt fails. Initial looks
 * up the child widgets by name and sets the fixed label texts from TextManager. SetClubInfo must
 * run after Initial, because it writes into the widget fields that Initial caches. When
 * ReciveMessage gets MsgJoinClubFiled, it turns the fans requirement red, pulses it once, and
 * starts a coroutine that keeps repeating the pulse.
 */
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

public class VC_ClubFirstItem : ViewComponetBase
{
	private Text joinConditionText;
	private Text areaText;
	private Text totalFansText;
	private Text leagueLevelText;
	private Text clubMemberAwardText;
	private Text currentLeagueRankingText;

	private Image clubFlag1;
	private Image clubFlag2;
	private Text fansNeededText;
	private Text leaveWordsText;
	private Text totalFans;
	private Text clubMemberAward;
	private Text currentClubRanking;

	/// <summary>
	/// Runs the base setup first, then Initial, so the widget lookups happen during component
	/// initialisation.
	/// </summary>
	public override void Intial (params object[] paras)
	{
		base.Intial (paras);
		Initial();
	}

	/// <summary>
	/// Caches widgets by child name and fills only the static labels; the value fields stay empty
	/// until SetClubInfo writes them.
	/// </summary>
	public void Initial()
	{
		joinConditionText = transform.FindChildRecursive("JoinConditionText").GetComponent<Text>();
		joinConditionText.text =(string)Singleton<TextManager>.Instance["TXT_00326"];//加入条件
	
		totalFansText = transform.FindChildRecursive("TotalFansText").GetComponent<Text>();
		totalFansText.text = (string)Singleton<TextManager>.Instance["TXT_00329"];//俱乐部总粉丝

		currentLeagueRankingText = transform.FindChildRecursive("CurrentLeagueRankingText").GetComponent<Text>();
		currentLeagueRankingText.text = (string)Singleton<TextManager>.Instance["TXT_00332"];//当前联赛排名

		clubFlag1 = transform.FindChildRecursive("ClubFlag1").GetComponent<Image>();
		clubFlag2 = transform.FindChildRecursive("ClubFlag2").GetComponent<Image>();

		fansNeededText = transform.FindChildRecursive("FansNeededText").GetComponent<Text>();
		leaveWordsText = transform.FindChildRecursive("LeaveWords").GetComponent<Text>();
		totalFans = transform.FindChildRecursive("TotalFans").GetComponent<Text>();
		clubMemberAward = transform.FindChildRecursive("ClubMemberAward").GetComponent<Text>();
		currentClubRanking = transform.FindChildRecursive("CurrentLeagueRanking").GetComponent<Text>();
	}

	public void SetClubInfo(Pk2Proto.ClubRecord msg)
	{
		fansNeededText.text = msg.JoinCondition.ToString();

		leaveWordsText.text = msg.NoticeBoard;

		totalFans.text = msg.TotalFans.ToString();

		// The join mode picks one of three texts; any value other than JoinOn or JoinNeedApproval
		// falls through to TXT_00345.
		if(msg.JoinSwitch == Pk2Proto.JoinSwitch.JoinOn)
		{
			clubMemberAward.text = (string)Singleton<TextManager>.Instance["TXT_00343"];
		}
		else if(msg.JoinSwitch == Pk2Proto.JoinSwitch.JoinNeedApproval)
		{
			clubMemberAward.text = (string)Singleton<TextManager>.Instance["TXT_00344"];
		}
		else
		{
			clubMemberAward.text = (string)Singleton<TextManager>.Instance["TXT_00345"];
		}

		// A ClubMatchGroupId of -1 shows the TXT_00424 text in place of a place number; any other
		// id shows ClubMatchGroupPlace.
		if(msg.ClubMatchGroupId == -1)
		{
			currentClubRanking.text = (string)Singleton<TextManager>.Instance["TXT_00424"];
		}
		else
		{
			currentClubRanking.text = msg.ClubMatchGroupPlace.ToString();
		}


		// Flag1 and Flag2 are appended to separate Front and Back folders, so Flag1 of 3 loads
		// "UI/ClubIcons/Front/3". Both images are then scaled by 1.2 and tinted from their hex
		// colour strings.
		clubFlag1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Front/" + msg.Flag1);
		clubFlag2.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Back/" + msg.Flag2);

		Singleton<ClubIconInfo>.Instance.SetIconSize(clubFlag1, 1.2f);
		Singleton<ClubIconInfo>.Instance.SetIconSize(clubFlag2, 1.2f);

		clubFlag1.color = Singleton<ClubIconInfo>.Instance.HexToColor(msg.Flag1Color);
		clubFlag2.color = Singleton<ClubIconInfo>.Instance.HexToColor(msg.Flag2Color);
	}

	public override void ReciveMessage (IMessage message)
	{
		base.ReciveMessage (message);
		var code = message.OpCode ();
		switch (code) {

		case OPCODE_GAME.MsgJoinClubFiled:
			fansNeededText.color = Color.red;
			// Scales up to 1.2 over one second, then back to 1 over one second, so one pulse lasts
			// two seconds.
			fansNeededText.transform.DOScale (Vector3.one * 1.2f, 1.0f).OnComplete (delegate {
				fansNeededText.transform.DOScale (Vector3.one, 1.0f);	
			});
			StartCoroutine(DoAnimation());
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Each pass waits 2.5 seconds, resets the scale to 1 so the pulse starts from normal size,
	/// then starts another two-second pulse. The first pulse ends at 2 s and the next starts at 2.5
	/// s, which leaves a 0.5 s rest between pulses.
	/// </summary>
	private IEnumerator DoAnimation()
	{
		while(true)
		{
			yield return new WaitForSeconds(2.5f);

			fansNeededText.transform.localScale = Vector3.one;

			fansNeededText.transform.DOScale (Vector3.one * 1.2f, 1.0f).OnComplete (delegate {
				fansNeededText.transform.DOScale (Vector3.one, 1.0f);	
			});
		}
	}
}
