/*
 * Draws a club card that the player can join or apply to. Initial caches the widgets and sets the
 * fixed labels. setClubInfo fills in the values and wires the enter button to send JoinClubMsg.
 * The shared DataCenter.clubId list stores clubs already applied to. setClubInfo checks that list
 * when it draws the card, and the click handler adds to it after applying to a club that needs
 * approval.
 */
using System;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;

public class VC_ClubItem : ViewComponetBase
{
	private Image clubFlag1;
	private Image clubFlag2;
	private Text clubName;
	private Text describe;
	private Text totalFansText;
	private Text memberText;
	private Text areaText;

	private Text recruitTypeText;
	private Text accessionConditioneText;

	private Text fansNeedText;
	private Text memberValue;
	private Text totalFansValue;

	private Image nationIcon;

	private Image clubNameFront;
	private Button enterButton;
	private Text enterText;
	/// <summary>
	/// Runs the base setup, then caches the widgets through Initial.
	/// </summary>
	public override void Intial (params object[] paras)
	{
		base.Intial (paras);
		Initial ();
	}

	public void Initial()
	{
		memberText = transform.FindChildRecursive("MemberText").GetComponent<Text>();
		areaText = transform.FindChildRecursive("AreaText").GetComponent<Text>();
		accessionConditioneText = transform.FindChildRecursive("AccessionConditioneText").GetComponent<Text>();
		enterText = transform.FindChildRecursive("EnterText").GetComponent<Text>();
		totalFansText = transform.FindChildRecursive("TotalFansText").GetComponent<Text>();
		totalFansText.text = (string)Singleton<TextManager>.Instance["TXT_00435"];//队伍总粉丝值：
		memberText.text = (string)Singleton<TextManager>.Instance["TXT_00389"];//队员：
		areaText.text = (string)Singleton<TextManager>.Instance["TXT_00328"];//队伍国籍：
		accessionConditioneText.text = (string)Singleton<TextManager>.Instance["TXT_00346"];//最低加入条件：

		clubFlag1 = transform.FindChildRecursive("ClubFlag1").GetComponent<Image>();
		clubFlag2 = transform.FindChildRecursive("ClubFlag2").GetComponent<Image>();
		clubName =	transform.FindChildRecursive("ClubName").GetComponent<Text>();
		describe = 	transform.FindChildRecursive("Describe").GetComponent<Text>();
		fansNeedText = 	transform.FindChildRecursive("FansNeedText").GetComponent<Text>();
		recruitTypeText = 	transform.FindChildRecursive("RecruitTypeText").GetComponent<Text>();
		memberValue = 	transform.FindChildRecursive("MemberValue").GetComponent<Text>();
		totalFansValue = 	transform.FindChildRecursive("TotalFansValue").GetComponent<Text>();
		nationIcon = transform.FindChildRecursive("NationIcon").GetComponent<Image>();
		enterButton = transform.FindChildRecursive("EnterButton").GetComponent<Button>();
		clubNameFront = transform.FindChildRecursive("ClubNameFront").GetComponent<Image>();
	}

	public void setClubInfo(Pk2Proto.ClubRecord club)
	{
		clubFlag1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Front/" + club.Flag1);
		clubFlag2.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Back/" + club.Flag2);

		// Sizes the flags to their sprites' own pixel size, with no extra scale factor.
		clubFlag1.SetNativeSize();
		clubFlag2.SetNativeSize();

		clubFlag1.color = Singleton<ClubIconInfo>.Instance.HexToColor(club.Flag1Color);
		clubFlag2.color = Singleton<ClubIconInfo>.Instance.HexToColor(club.Flag2Color);
		// The name frame takes the back flag's tint, so the two colours match.
		clubNameFront.color = clubFlag2.color;

		//DATASETTING
		clubName.text 		= club.ClubName;
		describe.text 		= club.NoticeBoard;
		// The maximum member count comes from the shared clubConfigMsg.MaxClubMemberCount, not
		// from the record.
		memberValue.text 	= club.MemberCount+"/"+Singleton<DataCenter>.Instance.clubConfigMsg.MaxClubMemberCount;
		totalFansValue.text = club.TotalFans.ToString();
		fansNeedText.text 	= club.JoinCondition.ToString();
		var area = CountryInfo.Instance ().ShortToLong (club.Nation);
		if (area == null) {
			nationIcon.sprite = Singleton<SpritePool>.Instance.GetSprite ("UI/Common/Country/other");
		} else {
			nationIcon.sprite = Singleton<SpritePool>.Instance.GetSprite ("UI/Common/Country/" + area);
		}

		// JoinOn shows TXT_00398 and TXT_00343, and JoinNeedApproval shows TXT_00360 and
		// TXT_00344. Any other mode sets only the recruit text.
		if (club.JoinSwitch == Pk2Proto.JoinSwitch.JoinOn) {
			enterText.text = (string)Singleton<TextManager>.Instance["TXT_00398"];//加入俱乐部的Text
			recruitTypeText.text = (string)Singleton<TextManager>.Instance["TXT_00343"];//自由加入
		} else if (club.JoinSwitch == Pk2Proto.JoinSwitch.JoinNeedApproval) {
			enterText.text = (string)Singleton<TextManager>.Instance["TXT_00360"];//申请加入的Text
			recruitTypeText.text = (string)Singleton<TextManager>.Instance["TXT_00344"];//需审批
		} else {
			recruitTypeText.text = (string)Singleton<TextManager>.Instance["TXT_00345"];//不再招募
		}
		// The button is enabled first, so a card rebound to another club starts out clickable. It
		// is then disabled and marked as applied if clubId already holds this club.
		enterButton.enabled = true;
		if(Singleton<DataCenter>.Instance.clubId.Contains(club.ClubId))
		{
			enterButton.enabled = false;
			enterText.text = (string)Singleton<TextManager>.Instance["TXT_00420"];//已申请
		}
		// Clears earlier handlers so repeated setClubInfo calls leave one handler, for the current
		// club. Without this, a single click would send a join request for every club bound
		// before.
		enterButton.onClick.RemoveAllListeners ();
		// The handler captures club, sends the join request and clears isNewClub. Only for clubs
		// that need approval does it also mark the card as applied and store the ClubId, so the
		// Contains check above keeps it disabled on later redraws.
		enterButton.onClick.AddListener (() => {
			Pk2Proto.JoinClubMsg msg = new Pk2Proto.JoinClubMsg();
			msg.ClubName = club.ClubName;
			msg.ClubId = club.ClubId;
			Singleton<Game>.Instance.SendExternalMsg (msg);
			Singleton<DataCenter>.Instance.isNewClub = false;
			if (club.JoinSwitch == Pk2Proto.JoinSwitch.JoinNeedApproval) {
				enterText.text = (string)Singleton<TextManager>.Instance["TXT_00420"];//已申请
				enterButton.enabled = false;
				Singleton<DataCenter>.Instance.clubId.Add(club.ClubId);
			}
		});

	}


}
