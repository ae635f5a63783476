/*
 * Fills one row of a league group list with a rank medal or number, an avatar, a country flag, the
 * fan count, a name, a zone-dependent background and text colours, and a strip of reward icons for
 * that place. Intial caches the child widgets and loads the reward template, so it must run before
 * SetPlayerInfo. Each SetPlayerInfo call destroys the previous reward icons and rebuilds them from
 * DataCenter's reward list for the player's place and zone. It passes each new icon to
 * SetRewardSprite, which picks that icon's sprite and scale. Because a row can be refilled for
 * another player, the Facebook avatar callback checks the stored user id before writing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Pk2Proto;

public class VC_LeaguePlayerItem : ViewComponetBase
{
    #region 成员变量
    Image playerItemBg;
    Text rank;
    RawImage headSclpture;
    Text playerName;
    Image countryImage;
    Text fansNum;
    Image identifireImage;
    Button playerInfoButton;    //玩家信息button
    Transform rewardGameObj;

    /// <summary>
    /// Shared text colour built once in Intial; it is applied to rank, name and fans unless a zone
    /// rule or the own-row rule switches them to white.
    /// </summary>
    Color blue;

    //奖励
    List<LeagueRewardContent> reward;
    /// <summary>
    /// Parent of the reward icon copies; SetPlayerInfo clears its children before adding the new
    /// ones.
    /// </summary>
    Transform rewardContent;
    Image rankImage;
    /// <summary>
    /// Id of the player most recently passed to SetPlayerInfo; the Facebook avatar callback
    /// compares against it.
    /// </summary>
    uint userId;
    #endregion

    #region 生命周期

    /// <summary>
    /// Looks up each child widget once by name and uses the results without null checks, so every
    /// named child must exist under this object. The rank image and identifier start hidden until
    /// SetPlayerInfo decides which to show.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        blue = new Color(18 / 255f, 89 / 255f, 157 / 255f);
        playerItemBg = transform.GetComponent<Image>();
        rankImage = transform.FindChildRecursive("RankImage").GetComponent<Image>();
        rank = transform.FindChildRecursive("Rank").GetComponent<Text>();
        rankImage.gameObject.SetActive(false);
        headSclpture = transform.FindChildRecursive("HeadSclpture").GetComponent<RawImage>();
        playerName = transform.FindChildRecursive("PlayerName").GetComponent<Text>();
        countryImage = transform.FindChildRecursive("CountryImage").GetComponent<Image>();
        fansNum = transform.FindChildRecursive("FansNum").GetComponent<Text>();
        rewardContent = transform.FindChildRecursive("RewardContent");
        identifireImage = transform.FindChildRecursive("IdentifireImage").GetComponent<Image>();
        playerInfoButton = transform.GetComponent<Button>();
        identifireImage.gameObject.SetActive(false);
        // Reward template loaded once and hidden, so copies made by Instantiate inherit the
        // inactive state and stay invisible until SetPlayerInfo activates them.
        rewardGameObj = ResourceManager.Instance.Load<Transform>("UIPrefab/ViewComponet/RewardGameObj");
        rewardGameObj.gameObject.SetActive(false);
    }
    #endregion

    #region 行为

    //设置玩家数据
    public void SetPlayerInfo(LeagueSameOfGroupPlayerData date, VC_League.QualificationZoneType QZType)
    {
        // Unity defers Destroy to the end of the frame, so childCount does not shrink inside the
        // loop and each old reward icon is visited once.
        if (rewardContent.childCount != 0)
        {
            for (int i = 0; i < rewardContent.childCount; i++)
            {
                GameObject.Destroy(rewardContent.GetChild(i).gameObject);
            }
        }

        // The click handler on the same object is given this row's player, narrowed from uint to
        // int.
        playerInfoButton.GetComponent<ButtonClick>().PlayerId = (int)date.UserId;
        //排名
        if (date.Place > 3)
        {
            rank.text = date.Place + "";
            rank.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
        }
        else
        {
            rank.gameObject.SetActive(false);
            // Places 1 to 3 show a medal sprite instead of a number; SetNativeSize then resizes
            // the image to that sprite.
            switch (date.Place)
            {
                case 1:
                    rankImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank1");
                    break;
                case 2:
                    rankImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank2");
                    break;
                case 3:
                    rankImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/icon_rank3");
                    break;
            }
            rankImage.SetNativeSize();
            rankImage.gameObject.SetActive(true);
        }

        //头像
        headSclpture.texture = null;
        // The texture is cleared and the current id stored before any request is made, so the
        // Facebook callback below finds an empty slot and can tell whether this row still belongs
        // to the same player.
        userId = date.UserId;
        if (FaceBook.IsFaceBook(date.HeadIcon))
        {
            // Captured per call, unlike the userId field that the next SetPlayerInfo call
            // overwrites; a mismatch means the row was refilled before the avatar arrived.
            var requestedId = date.UserId;
            Singleton<SpritePool>.Instance.SetHeadIcon(t =>
            {
                // The callback only fills an empty slot of the same player, so a late result does
                // not overwrite a texture that is already set.
                if(userId == requestedId && headSclpture.texture == null)
                {
                    headSclpture.texture = t;
                }
            }, date.HeadIcon, null);
        }
        else
        {
            // The local player's avatar comes from the already rendered texture in HeadSculpture
            // instead of a request.
            if (Singleton<DataCenter>.Instance.MyId == date.UserId)
            {
                headSclpture.texture = HeadSculpture.Instance.myHeadRt;
            }
            else
            {
                // Other players' avatars are requested with their appearance data as well as the
                // icon.
                Singleton<SpritePool>.Instance.SetHeadIcon(t => {
                    headSclpture.texture = t;
                }, date.HeadIcon, date.Appearances);
            }
        }

        //国家
        var country = CountryInfo.Instance().ShortToLong(date.Nation);
        // Nation codes with no long name fall back to the generic flag.
        if (country == null)
        {
            countryImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/other");
        }
        else
        {
            countryImage.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Common/Country/" + country);
        }

        //粉丝数
        fansNum.text = date.Fans + "";
        //名字
        playerName.text = date.Nickname;
        // The same promotion board is assigned again at the zone step below, and the zone rules
        // override it there.
        var itemBg = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/Board_LeaderboardPromotion");
        //背景
        playerItemBg.sprite = itemBg;

        //设置奖励
        reward = Singleton<DataCenter>.Instance.GetRewardId(Singleton<DataCenter>.Instance.playerLeagueLevel, date.Place, QZType);
        // GetRewardId takes the player league level, the place and the zone; a null list leaves
        // the reward strip empty.
        if (reward != null)
        {
            for (int i = 0; i < reward.Count; i++)
            {
                // Each copy is parented under rewardContent at unit scale and activated, then
                // filled by SetRewardSprite using index i.
                var rewardObj = GameObject.Instantiate(rewardGameObj);
                rewardObj.SetParent(rewardContent);
                rewardObj.localScale = Vector3.one;
                rewardObj.gameObject.SetActive(true);
                rewardObj.transform.ResetZ();

                SetRewardSprite(rewardObj, reward, i);

            }
        }
        //设置字体
        playerName.color = blue;
        fansNum.color = blue;
        rank.color = blue;
        //晋级区
        playerItemBg.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/Board_LeaderboardPromotion");
        // Background by zone: QZ uses the keep board, QZDown uses the relegation board with white
        // text, and any other zone keeps the promotion board.
        if (QZType == VC_League.QualificationZoneType.QZ)
        {
            Sprite qzBg = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/Board_LeaderboardKeep");
            playerItemBg.sprite = qzBg;
            rank.color = blue;
            fansNum.color = blue;
            playerName.color = blue;
        }
        else if (QZType == VC_League.QualificationZoneType.QZDown)   //降级区
        {
            playerItemBg.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/Board_LeaderboardRelegation");
            rank.color = Color.white;
            playerName.color = Color.white;
            fansNum.color = Color.white;
        }

        //标识
        identifireImage.gameObject.SetActive(false);
        // Checks the id in the player message, not the MyId used for the avatar; a match shows the
        // identifier and applies the own-row colours.
        if (date.UserId == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id )//判断是否我自己        
        {
            identifireImage.gameObject.SetActive(true);

            rank.color = Color.white;
            fansNum.color = blue;
            playerName.color = blue;
        }
    }

    //设置奖励Icon
    private void SetRewardSprite(Transform rewardObj, List<LeagueRewardContent> reward, int i)
    {
        // Fills one reward copy from reward[i]: the count is always set, and the icon is chosen by
        // one of two routes. Both named children must exist in the reward template.
        Image rewardIcon = rewardObj.transform.FindChildRecursive("RewardIcon").GetComponent<Image>();
        Text rewardNum = rewardObj.transform.FindChildRecursive("RewardNum").GetComponent<Text>();
        //设置奖励物数量
        rewardNum.text = reward[i].Count + "";
        // A non-empty IdStr selects a roulette number icon, shrunk to half its native size through
        // sizeDelta; IdStr values other than the two listed leave the template's icon as it is.
        if (reward[i].IdStr != string.Empty)
        {
            switch (reward[i].IdStr)
            {
                case "number_1":
                    rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Roulette/number_green");
                    rewardIcon.SetNativeSize();
                    rewardIcon.rectTransform.sizeDelta *= 0.5f;
                    break;
                case "number_2":
                    rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Roulette/number_blue");
                    rewardIcon.SetNativeSize();
                    rewardIcon.rectTransform.sizeDelta *= 0.5f;
                    break;
            }
        }
        else
        {
            // Otherwise Id is split by ECSIndexHelper into an index type and a second index. The
            // type picks the icon and its transform scale, and the second index feeds the chest or
            // skill lookup. Example: a Coin reward shows the large gold icon at native size,
            // scaled to 0.35.
            var info = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(reward[i].Id);
            var indexType = info.IndexType;
            var id = Singleton<ECSIndexHelper>.Instance.GetSecondIndex(reward[i].Id);
            switch (indexType)
            {
                case ECSIndexes.Types.IndexType.ChestDrop://宝箱
                    {
                        // Chest icons are resolved from the second index used as a chest level id,
                        // and are drawn at a tenth of native size.
                        var iconPath = ChestManager.Instance.GetIconFromLvId((uint)id);
                        rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(iconPath);
                        rewardIcon.SetNativeSize();
                        rewardIcon.transform.localScale = Vector3.one * 0.1f;
                    }
                    break;
                case ECSIndexes.Types.IndexType.Coin:
                    {
                        var iconPath = "UI/Chest/icon_gold_big";
                        rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(iconPath);
                        rewardIcon.SetNativeSize();
                        rewardIcon.transform.localScale = Vector3.one * 0.35f;
                    }
                    break;
                case ECSIndexes.Types.IndexType.LeagueIntegral://积分
                    {
                        var iconPath = "UI/Common/icon_trophy";
                        rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(iconPath);
                        rewardIcon.SetNativeSize();
                        rewardIcon.transform.localScale = Vector3.one * 0.9f;
                    }
                    break;
                case ECSIndexes.Types.IndexType.LotteryChip:
                    {
                        var iconPath = "UI/Roulette/icon_Coupon";
                        rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(iconPath);
                        rewardIcon.SetNativeSize();
                        rewardIcon.transform.localScale = Vector3.one * 0.6f;
                    }
                    break;
                case ECSIndexes.Types.IndexType.Skill:
                    {
                        // The second index is used as the skill id, and the icon path comes from
                        // that skill.
                        var skill= Singleton<SkillManager>.Instance.GetSkillById(id);
                        rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(skill.getIconPath());
                        rewardIcon.SetNativeSize();
                        rewardIcon.transform.localScale = Vector3.one * 0.6f;
                        break;
                    }
            }
        }
    }
    #endregion
}
