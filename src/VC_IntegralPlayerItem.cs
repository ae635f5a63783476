/*
 * Fills one row of the integral ranking from DataCenter.IntegralDataList when the ScrollRectEx
 * assigns it an index through IScrollRectExCallBack. The first fill looks up and caches the row's
 * child widgets once. Every fill resets and reapplies each widget, so a row filled again for
 * another entry keeps nothing from the previous one. The rank shown is the index plus one. The
 * head image comes from a Facebook request, the player's own render texture or HeadSculpture.
 * Country, club and text colours are chosen from the entry's fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using SGF.Unity;




public class VC_IntegralPlayerItem : MonoBehaviour, IScrollRectExCallBack
{
    Text rank,playerName, clubName, inteGralNum;
    Image rankBg,rankImage,countryImage,flag1,flag2,identifireImage;
    RawImage headSclpture;
    Button playerInfoButton;
    /// <summary>
    /// Blue and gray text colours used for names and club labels.
    /// </summary>
    Color blue, gray;
    bool inited;
    uint userId;
    /// <summary>
    /// Index given by the scroll view; it stays -1 until the first assignment and is returned by
    /// GetCellIndex.
    /// </summary>
    int cellIndex = -1;
    /// <summary>
    /// Runs its body on the first fill only; the inited flag keeps the child lookups from
    /// repeating.
    /// </summary>
    void Init()
    {
        if(inited)
        {
            return;
        }
        inited = true;
        blue = new Color(0.0705882353f, 0.349019608f, 0.615686275f);
        gray = new Color(0.380392157f , 0.384313725f , 0.384313725f);

        rank = transform.FindChildRecursive("Rank").GetComponent<Text>(); 
        rankBg = transform.FindChildRecursive("RankBg").GetComponent<Image>(); 
        rankImage = transform.FindChildRecursive("RankImage").GetComponent<Image>();
        headSclpture = transform.FindChildRecursive("HeadSclpture").GetComponent<RawImage>();
        playerName = transform.FindChildRecursive("PlayerName").GetComponent<Text>();
        countryImage = transform.FindChildRecursive("CountryImage").GetComponent<Image>();
        flag1 = transform.FindChildRecursive("Flag1").GetComponent<Image>();
        flag2 = transform.FindChildRecursive("Flag2").GetComponent<Image>();
        clubName = transform.FindChildRecursive("ClubName").GetComponent<Text>();
        inteGralNum = transform.FindChildRecursive("InteGralNum").GetComponent<Text>();
        identifireImage = transform.FindChildRecursive("IdentifireImage").GetComponent<Image>();
        playerInfoButton = transform.GetComponent<Button>();
        identifireImage.gameObject.SetActive(false);

    }

    void ScrollCellIndex(int idx)
    {
        // The shown rank is one-based: idx 0 is displayed as rank 1.
        SetPlayerInfo(Singleton<DataCenter>.Instance.IntegralDataList[idx], idx + 1);
    }

    public int GetCellIndex()
    {
        return cellIndex;
    }

    public void OnPoolDispose()
    {

    }

    void SetPlayerInfo(IntegralData date,int index)
    {
        Init();
        userId =(uint) date.UserId;
        playerInfoButton.GetComponent<ButtonClick>().PlayerId = date.UserId;
        // Ranks 1 to 3 get a medal image and a matching background. From 4 on, the number is shown
        // as text over the bg_rank4 background; for example, index 7 shows "7".
        if(index > 3)
        {
            rankImage.gameObject.SetActive(false);
            rank.gameObject.SetActive(true);
            rank.text = index.ToString();
            rankBg.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/bg_rank4");
        }
        else
        {
            rank.gameObject.SetActive(false);
            switch (index)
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
        // Cleared first, so a row reused for another player does not keep the previous head while
        // a Facebook icon is pending, and so the callback's empty check can apply.
        headSclpture.texture = null;

        if (FaceBook.IsFaceBook(date.HeadIcon))
        {
            uint requestedId = userId;
            Singleton<SpritePool>.Instance.SetHeadIcon((t) =>
            {
                // The Facebook icon arrives asynchronously and is applied only if the cell still
                // shows the same player and the slot is still empty, so it does not replace a
                // texture set after the request.
                if (userId == requestedId && headSclpture.texture == null)
                    headSclpture.texture = t;
            }, date.HeadIcon);
        }
        else if (Singleton<DataCenter>.Instance.MyId == date.UserId)
        {
            headSclpture.texture = HeadSculpture.Instance.myHeadRt;
        }
        else
        {
            headSclpture.texture = HeadSculpture.Instance.GetHeadSculpture((uint)date.UserId);
        }

       string nation = CountryInfo.Instance().ShortToLong(date.Nation);

       // Codes that ShortToLong cannot map use the generic "other" flag. Otherwise the long name
       // forms the sprite path, with "Chinese Taipei" mapped to the "Taiwan" sprite.
       if (nation == null)
       {
           countryImage.sprite = Singleton<SpritePool>.Instance.GetSprite(string.Format("UI/Common/Country/other"));
       }
       else
       {
           if (nation == "Chinese Taipei")
               nation = "Taiwan";
        
           countryImage.sprite = Singleton<SpritePool>.Instance.GetSprite(string.Format("UI/Common/Country/{0}", nation));
       }
        inteGralNum.text = date.Integral.ToString();
        playerName.text = date.Nickname;
        // Both flags are reactivated and rescaled on every fill, so a row previously used for a
        // no-club entry shows both club layers again.
        flag1.gameObject.SetActive(true);
        flag2.gameObject.SetActive(true);
        flag1.transform.localScale = Vector3.one;
        flag2.transform.localScale = Vector3.one;
        // ClubId 0 is treated as no club: a single white no-club icon at native size, plus the
        // localized text TXT_00428.
        if (date.ClubId == 0)
        {
            flag2.gameObject.SetActive(false);
            flag1.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/ClubIcons/NoClub/clubicon_noclub");
            flag1.transform.localScale = Vector3.one;
            flag1.SetNativeSize();
            flag1.color = Color.white;
            clubName.text = (string)Singleton<TextManager>.Instance["TXT_00428"];
        }
        else
        {
            flag2.gameObject.SetActive(true);
            flag1.sprite = Singleton<SpritePool>.Instance.GetSprite(string.Format("UI/ClubIcons/Front/{0}",
                date.ClubFlag1));
            flag2.sprite = Singleton<SpritePool>.Instance.GetSprite(string.Format("UI/ClubIcons/Back/{0}",
                date.ClubFlag2));
            // Club rows use front and back layers named by ClubFlag1 and ClubFlag2, sized through
            // ClubIconInfo at 0.5 and tinted by the two hex colours.
            Singleton<ClubIconInfo>.Instance.SetIconSize(flag1, 0.5f);
            Singleton<ClubIconInfo>.Instance.SetIconSize(flag2, 0.5f);
            flag1.color = Singleton<ClubIconInfo>.Instance.HexToColor(date.ClubColor1);
            flag2.color = Singleton<ClubIconInfo>.Instance.HexToColor(date.ClubColor2);
            clubName.text = date.ClubName;
        }

       if (date.ClubId == 0)
       {
           clubName.color = gray;
       }
       else
       {
           clubName.color = blue;
       }

        // The player's own row, matched against MyPlayerMsg.BasicData.Id, gets white texts and the
        // identifier marker. Other rows get blue name and club texts; these are the colours that
        // remain after the fill.
        if (date.UserId == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id)
        {
            rank.color = Color.white;
            clubName.color = Color.white;
            playerName.color = Color.white;
            identifireImage.gameObject.SetActive(true);
        }
        else
        {
            rank.color = Color.white;
            clubName.color = blue;
            playerName.color = blue;
            identifireImage.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Called by the scroll view with the list index; cellIndex is recorded before the row is
    /// filled.
    /// </summary>
    void IScrollRectExCallBack.ScrollCellIndex(int idx)
    {
        cellIndex = idx;
        ScrollCellIndex(idx);
    }

    void SetHeadTextureIfEmpty(Texture t)
    {
        if (headSclpture.texture == null)
            headSclpture.texture = t;
    }

    /// <summary>
    /// Exposes this row's transform to the scroll view through the callback interface.
    /// </summary>
    Transform IScrollRectExCallBack.transform
    {
        get { return this.transform; }
    }
}
