/*
 * Displays one row of the global leaderboard inside a recycled scroll list, with a rank crown or
 * number and its background, an avatar, a country flag, name, fans, a club badge and an own-row
 * marker. The scroll list calls ScrollCellIndex with a zero-based index. The row stores that
 * index, turns it into a one-based rank, and reads the matching entry from VC_GlobalRanking's
 * leaderboard message before filling itself through SetPlayerInfo. Init runs lazily on the first
 * fill and caches the child widgets. Clicking the row sends a detailed-info request for the player
 * last shown.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战力介绍界面使用
/// </summary>
public class VC_PlayerInfo : MonoBehaviour, IScrollRectExCallBack
{
    VC_HeadSculpture headSculpture;
    Text rankIndex;         //排名
    Image rankBg;           //排名背景
    Image rankImage;        //排名图片：126789 表皇冠（金银铜）
    Text _name;
    Image country;
    Text club;
    Text fans;
    Button btn;

    Color blue;
    Image flag1;
    Image flag2;
    Image identifireImage;

    /// <summary>
    /// Guards Init so the child lookups and the click listener are set up only once, even though
    /// SetPlayerInfo calls Init on every fill.
    /// </summary>
    bool inited = false;
    /// <summary>
    /// Entry last shown; OnClick reads its UserId.
    /// </summary>
    LeaderBoardCell cellMsg;
    /// <summary>
    /// One-based rank derived from the scroll index; for example, idx 4 gives rank 5.
    /// </summary>
    public int rank { get; private set; }
    /// <summary>
    /// 记录当前在scrollrect中的索引
    /// </summary>
    int cellIndex = -1;

    #region 逻辑方法
    /// <summary>
    /// Caches the row's child widgets by name and hooks the click; every named child must exist
    /// under this object.
    /// </summary>
    void Init()
    {
        if (inited) return;
        inited = true;

        blue = new Color(17 / 255f, 88 / 255f, 152 / 255f, 255 / 255f);
        headSculpture = GetComponentInChildren<VC_HeadSculpture>(true);
        identifireImage = transform.FindChildRecursive("IdentifireImage").GetComponent<Image>();
        identifireImage.gameObject.SetActive(false);
        rankIndex = transform.FindChildRecursive("RankIndex").GetComponent<Text>();
        rankBg = transform.FindChildRecursive("RankBg").GetComponent<Image>();
        rankImage = transform.FindChildRecursive("RankImage").GetComponent<Image>();
        country = transform.FindChildRecursive("Country").GetComponent<Image>();
        club = transform.FindChildRecursive("Club").GetComponent<Text>();
        fans = transform.FindChildRecursive("Fans").GetComponent<Text>();
        _name = transform.FindChildRecursive("Name").GetComponent<Text>();
        flag1 = transform.FindChildRecursive("Flag1").GetComponent<Image>();
        flag2 = transform.FindChildRecursive("Flag2").GetComponent<Image>();
        btn = transform.GetComponent<Button>();
        // Because of the inited guard this listener is added once, so a reused row does not send
        // duplicate requests per click.
        btn.onClick.AddListener(OnClick);
    }
    /// <summary>
    /// 点击Item回调
    /// </summary>
    void OnClick()
    {
        // Asks the game for the full profile of the player in cellMsg.
        PlayerDetailedInfoMsg msg = new PlayerDetailedInfoMsg();
        msg.UserId = cellMsg.UserId;
        Singleton<Game>.Instance.SendExternalMsg(msg);
    }
    #endregion

    #region IScrollRectExCallBack Mthod

    /// <summary>
    /// Returns -1 until the scroll list has assigned an index.
    /// </summary>
    public int GetCellIndex()
    {
        return cellIndex;
    }

    public void OnPoolDispose()
    { }

    /// <summary>
    /// 设置玩家(某个Item)信息 
    /// </summary>
    /// <param name="rank"></param>
    /// <param name="cellMsg"></param>
    public void SetPlayerInfo(uint rank, LeaderBoardCell cellMsg)
    {
        Init();
        this.cellMsg = cellMsg;

        // Ranks above 3 show the number over the fourth-place background; ranks 1 to 3 show a
        // crown image with a matching background.
        if (rank > 3)
        {
            rankImage.gameObject.SetActive(false);
            rankIndex.gameObject.SetActive(true);
            rankIndex.text = rank.ToString();
            rankBg.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/bg_rank4");
        }
        else
        {
            rankIndex.gameObject.SetActive(false);
            switch (rank)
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
            rankImage.SetNativeSize();
            rankImage.gameObject.SetActive(true);
        }

        // A Facebook avatar is passed as the icon string; the local player uses the rendered
        // texture, and anyone else gets a texture looked up by user id.
        if (FaceBook.IsFaceBook(cellMsg.HeadIcon))
        {
            headSculpture.SetHeadSculpture(cellMsg.HeadIcon);
        }
        else
        {
            if (Singleton<DataCenter>.Instance.MyId == cellMsg.UserId)
            {
                headSculpture.SetHeadSculpture((Texture)HeadSculpture.Instance.myHeadRt);
            }
            else
            {
                headSculpture.SetHeadSculpture((Texture)HeadSculpture.Instance.GetHeadSculpture(cellMsg.UserId));
            }
        }

        var countryName = CountryInfo.Instance().ShortToLong(cellMsg.Nation);
        if (countryName == null)
        {
            country.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/other");
        }
        else
        {
            country.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/" + countryName);
        }

        _name.text = cellMsg.Name;
        // The fan count is narrowed to int and then formatted by GetValueHelper.
        fans.text = GetValueHelper.Instance.GetValue((int)cellMsg.Fans);
        //判断是否有俱乐部
        if (cellMsg.ClubRecord != null)
        {
            // With a club, both flag layers are shown at half size and tinted from the record's
            // hex colours.
            flag2.gameObject.SetActive(true);
            flag1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Front/" + cellMsg.ClubRecord.Flag1);
            flag2.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/Back/" + cellMsg.ClubRecord.Flag2);
            Singleton<ClubIconInfo>.Instance.SetIconSize(flag1, 0.5f);
            Singleton<ClubIconInfo>.Instance.SetIconSize(flag2, 0.5f);
            //设置颜色
            flag1.color = Singleton<ClubIconInfo>.Instance.HexToColor(cellMsg.ClubRecord.Flag1Color);
            flag2.color = Singleton<ClubIconInfo>.Instance.HexToColor(cellMsg.ClubRecord.Flag2Color);
            club.text = cellMsg.ClubRecord.ClubName;
        }
        else //没有俱乐部
        {
            // Without a club, the second flag is hidden and the first is reset to white, unit
            // scale and native size. This undoes club settings left by an earlier fill of this
            // reused row.
            flag2.gameObject.SetActive(false);
            flag1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/NoClub/clubicon_noclub");
            flag1.color = Color.white;
            flag1.transform.localScale = Vector3.one;
            flag1.SetNativeSize();
            club.text = (string)Singleton<TextManager>.Instance["TXT_00428"];
        }

        // The own-row marker is chosen by comparing ranks, not user ids: the row whose rank equals
        // the local player's rank gets the marker and white name and club text.
        if (VC_GlobalRanking.leaderBoardMsg.MyLeaderboardInfo.Rank == rank)
        {
            identifireImage.gameObject.SetActive(true);
            _name.color = Color.white;
            club.color = Color.white;
        }
        else
        {
            identifireImage.gameObject.SetActive(false);
            _name.color = blue;
            club.color = blue;
        }
    }
    #endregion

    /// <summary>
    /// Example: idx 2 gives cellIndex 2 and rank 3, reads LeaderboardInfo[2], and shows the
    /// third-place crown.
    /// </summary>
    void IScrollRectExCallBack.ScrollCellIndex(int idx)
    {
        cellIndex = idx;
        rank = idx + 1;
        SetPlayerInfo((uint)rank, VC_GlobalRanking.leaderBoardMsg.LeaderboardInfo[idx]);
    }

    /// <summary>
    /// Exposes this component's transform to the scroll list through the interface.
    /// </summary>
    Transform IScrollRectExCallBack.transform
    {
        get { return transform; }
    }
}
