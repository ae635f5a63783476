/*
 * Draws one row of the club leaderboard and lets a scroll view recycle it through
 * IScrollRectExCallBack. ScrollCellIndex turns a zero-based cell index into a one-based rank and
 * takes the record from VC_ClubRanking.clubLeaderBoardMsg.AllClubsRanks. SetClubInfo binds the
 * widgets lazily through Init, then sets the rank badge, flags, country, counts and highlight for
 * that record. Clicking the row sends OtherClubDataMsg for the club that was bound last.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class VC_ClubInfo : MonoBehaviour, IScrollRectExCallBack
{
	private Transform identifireImage;

	private Text rankIndex;
	private Image rankBg;
	private Image rankImage;
	private Text _name;
	private Image country;
	private Image flag1;
	private Image flag2;
	private Text club;
	private Text fans;
	private Image Bg;
	private Sprite otherPlayerBg;
	private Sprite myPlayerBg;
	private Text member;
	private Button btn;
	/// <summary>
	/// Guards Init so the lookups and the click listener are added only once, even though
	/// SetClubInfo calls Init on every rebind.
	/// </summary>
	private bool inited = false;
	/// <summary>
	/// The record bound last; OnClick reads its ClubId.
	/// </summary>
	private Pk2Proto.ClubRecord cellMsg;


	/// <summary>
	/// One-based: cell index 0 holds rank 1.
	/// </summary>
	public int rank = -1;
	int cellIndex = -1;

	void Init()
	{
		if (inited)
			return;

		inited = true;

		identifireImage = transform.FindChildRecursive("IdentifireImage");
		identifireImage.gameObject.SetActive(false);

		rankIndex = transform.FindChildRecursive("RankIndex").GetComponent<Text>();
		rankBg = transform.FindChildRecursive("RankBg").GetComponent<Image>();
		rankImage = transform.FindChildRecursive("RankImage").GetComponent<Image>();
		country = transform.FindChildRecursive("Country").GetComponent<Image>();
		fans = transform.FindChildRecursive("Fans").GetComponent<Text>();
		_name = transform.FindChildRecursive("Name").GetComponent<Text>();
		Bg = GetComponent<Image>();
		flag1 = transform.FindChildRecursive ("Flag1").GetComponent<Image> ();
		flag2 = transform.FindChildRecursive ("Flag2").GetComponent<Image> ();

		myPlayerBg = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/Board_LeaderboardPlayer");
		otherPlayerBg = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/Board_LeaderboardCommon");

		member = transform.FindChildRecursive("Member").GetComponent<Text>();
		btn = transform.GetComponent<Button>();
		btn.onClick.AddListener (OnClick);
	}

	/// <summary>
	/// Requests the full data of the club this row currently shows.
	/// </summary>
	void OnClick()
	{
		Pk2Proto.OtherClubDataMsg msg = new Pk2Proto.OtherClubDataMsg();
		msg.ClubId = cellMsg.ClubId;
		Singleton<Game>.Instance.SendExternalMsg (msg);
	}

	public void SetClubInfo(int rank , Pk2Proto.ClubRecord cellMsg1){
		Init ();
		rankIndex.text = rank.ToString();
		// Ranks above 3 show the number on bg_rank4. Ranks 1 to 3 hide the number and show
		// icon_rankN on bg_rankN, so rank 2 loads icon_rank2 and bg_rank2.
		if (rank > 3) {
			rankImage.gameObject.SetActive (false);
			rankIndex.gameObject.SetActive (true);
			rankIndex.text = rank.ToString ();
			rankBg.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/bg_rank4");
		} else {
			rankIndex.gameObject.SetActive (false);
			switch(rank)
			{
			case 1:
				rankImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank1");
				rankBg.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/bg_rank1");
				break;
			case 2:
				rankImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank2");
				rankBg.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/bg_rank2");
				break;
			case 3:
				rankImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank3");
				rankBg.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/bg_rank3");
				break;
			}
			// Resizes the medal icon to its sprite's own pixel size.
			rankImage.SetNativeSize();
			rankImage.gameObject.SetActive (true);
		}

		cellMsg = cellMsg1;

		SetClubIcon (cellMsg);

		// ShortToLong turns the nation code into the name used in the sprite path; a null result
		// falls back to the "other" flag.
		var str = CountryInfo.Instance ().ShortToLong (cellMsg.Nation);
		if (str == null) {
			country.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/other");
		} else {
			country.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/" + str);
		}
		// For example, 12 members out of a maximum of 30 shows "12/30".
		member.text = cellMsg.MemberCount + "/" + cellMsg.MemberMaxCount;
		_name.text = cellMsg .ClubName;
		fans.text = GetValueHelper.Instance.GetValue (cellMsg.TotalFans);
		// The row whose rank equals myRankIndex gets the marker and white text. Any other row
		// hides the marker and uses blue (49, 110, 169)/255. Both branches set these values, so a
		// recycled row does not keep the highlight.
		if(VC_ClubRanking.Instance.myRankIndex == rank)
		{
			identifireImage.gameObject.SetActive(true);
			_name.color = Color.white;
			member.color = Color.white;
		}
		else
		{
			identifireImage.gameObject.SetActive(false);
			_name.color = new Color(49/255f, 110/255f, 169/255f);
			member.color = new Color(49/255f, 110/255f, 169/255f);
		}
	
	}

	void SetClubIcon(Pk2Proto.ClubRecord cellMsg)
	{
		flag1.sprite = Singleton<SpritePool>.Instance.GetSprite ("UI/ClubIcons/Front/"+cellMsg.Flag1);
		flag2.sprite = Singleton<SpritePool>.Instance.GetSprite ("UI/ClubIcons/Back/"+cellMsg.Flag2);

		// Flags are drawn at half scale in the list.
		Singleton<ClubIconInfo>.Instance.SetIconSize(flag1, 0.5f);
		Singleton<ClubIconInfo>.Instance.SetIconSize(flag2, 0.5f);
		flag1.color = Singleton<ClubIconInfo>.Instance.HexToColor(cellMsg.Flag1Color);
		flag2.color = Singleton<ClubIconInfo>.Instance.HexToColor(cellMsg.Flag2Color);
	}

	/// <summary>
	/// Index 4 becomes rank 5 and binds AllClubsRanks[4].
	/// </summary>
	public void ScrollCellIndex (int idx)
	{
		cellIndex = idx;
		rank = idx + 1;
		this.SetClubInfo (rank ,VC_ClubRanking.clubLeaderBoardMsg.AllClubsRanks[idx]);
	}

	public void OnPoolDispose ()
	{
	}

	public int GetCellIndex ()
	{
		return cellIndex;
	}

	/// <summary>
	/// Implements the interface property explicitly by returning the MonoBehaviour's transform.
	/// </summary>
	Transform IScrollRectExCallBack.transform
	{
		get{ return base.transform;}
	}
}
