/*
 * Fills one row of a club member list from a ClubMemberRecord: rank, head icon, nation flag, name,
 * job position, fan counts, and a button that requests that member's detailed info.
 * SetClubMemberInfo first looks up the child widgets by name and then writes the record into them.
 * On destroy, a head icon that is a RenderTexture is handed to HeadSculpture.Release together with
 * the stored user id.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_ClubSecondItem : ViewComponetBase
{
	/// <summary>
	/// Set to true when the info button is clicked while the current view is "League/RankingView1";
	/// this class only ever sets it to true.
	/// </summary>
	public static bool isSendCloseWindMsg;

	private Text rank;

	private RawImage playerIcon;

	private Image nation;

	private Text playerNickName;

	private Text playerPosition;

	private Image positionImage;

	private Text score;

	private Text fansText;

	private Button playerInfoButton;

	/// <summary>
	/// Kept so OnDestroy can pass the same member's id when releasing the head render texture.
	/// </summary>
	private uint userId;

	/// <summary>
	/// Called at the start of every SetClubMemberInfo, so the child lookups repeat on each refresh.
	/// </summary>
	private void Initial()
	{
		this.rank = CoordinateSysExt.FindChildRecursive(base.transform, "Rank", false).GetComponent<Text>();
		this.playerIcon = CoordinateSysExt.FindChildRecursive(base.transform, "PlayerIcon", false).GetComponent<RawImage>();
		this.nation = CoordinateSysExt.FindChildRecursive(base.transform, "Nation", false).GetComponent<Image>();
		this.playerNickName = CoordinateSysExt.FindChildRecursive(base.transform, "PlayerNickName", false).GetComponent<Text>();
		this.playerPosition = CoordinateSysExt.FindChildRecursive(base.transform, "PlayerPosition", false).GetComponent<Text>();
		this.positionImage = CoordinateSysExt.FindChildRecursive(base.transform, "PositionImage", false).GetComponent<Image>();
		this.score = CoordinateSysExt.FindChildRecursive(base.transform, "Score", false).GetComponent<Text>();
		this.fansText = CoordinateSysExt.FindChildRecursive(base.transform, "FansCount", false).GetComponent<Text>();
		this.playerInfoButton = CoordinateSysExt.FindChildRecursive(base.transform, "PlayerInfoButton", false).GetComponent<Button>();
	}

	public void SetClubMemberInfo(ClubMemberRecord msg, int index)
	{
		this.Initial();
		string headIcon = msg.HeadIcon;
		this.userId = msg.UserId;
		// There are three icon sources: a FaceBook head icon is loaded through a callback with no
		// appearances, the local player uses the shared myHeadRt texture, and any other member's
		// icon is built from headIcon plus msg.Appearances.
		if (FaceBook.IsFaceBook(msg.HeadIcon))
		{
			Singleton<SpritePool>.Instance.SetHeadIcon(delegate(Texture t)
			{
				this.playerIcon.texture = t;
			}, msg.HeadIcon, null);
		}
		else if (Singleton<DataCenter>.Instance.MyId == msg.UserId)
		{
			this.playerIcon.texture = HeadSculpture.Instance.myHeadRt;
		}
		else
		{
			Singleton<SpritePool>.Instance.SetHeadIcon(delegate(Texture t)
			{
				this.playerIcon.texture = t;
			}, headIcon, msg.Appearances);
		}
		// score shows ClubLeagueFans, while fansText shows CurrentFans.
		this.score.text = msg.ClubLeagueFans.ToString();
		this.fansText.text = msg.CurrentFans.ToString();
		// index is shown as given, so the caller decides whether ranks start at 0 or 1.
		this.rank.text = index.ToString();
		this.playerNickName.text = msg.UserName;
		if (msg.JobPos == ClubJobPos.Cdr)
		{
			this.positionImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/CLub/icon_goldcrown");
			this.playerPosition.text = Singleton<TextManager>.Instance["TXT_00387"];
		}
		else if (msg.JobPos == ClubJobPos.ViceCdr)
		{
			this.positionImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/CLub/icon_silvercrown");
			this.playerPosition.text = Singleton<TextManager>.Instance["TXT_00388"];
		}
		else
		{
			this.positionImage.gameObject.SetActive(false);
			this.playerPosition.text = Singleton<TextManager>.Instance["TXT_00389"];
		}
		// If ShortToLong returns null, the "other" flag sprite is used.
		string text = CountryInfo.Instance().ShortToLong(msg.Nation);
		if (text != null)
		{
			this.nation.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/" + text);
		}
		else
		{
			this.nation.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/other");
		}
		// Clearing listeners first stops repeated calls on the same row from stacking click
		// handlers.
		this.playerInfoButton.onClick.RemoveAllListeners();
		this.playerInfoButton.onClick.AddListener(delegate
		{
			PlayerDetailedInfoMsg playerDetailedInfoMsg = new PlayerDetailedInfoMsg();
			playerDetailedInfoMsg.UserId = msg.UserId;
			Singleton<Game>.Instance.SendExternalMsg(playerDetailedInfoMsg);
			if (Singleton<ViewManager>.Instance.CurrentViewID == "League/RankingView1")
			{
				VC_ClubSecondItem.isSendCloseWindMsg = true;
			}
		});
	}

	private void OnDestroy()
	{
		// Only a RenderTexture icon is released, paired with the stored userId.
		RenderTexture renderTexture = this.playerIcon.texture as RenderTexture;
		if (renderTexture != null)
		{
			HeadSculpture.Instance.Release(renderTexture, this.userId);
		}
	}
}
