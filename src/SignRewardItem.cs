/*
 * Draws one day's cell in a daily login reward list and switches it between past, current, claimed
 * and countdown looks. Intial must run first: it sets the grey tint and the two background paths
 * and finds the child widgets that every other method writes to. SetRewardItemInfo turns the
 * reward's global id into a kind and a second index to pick the icon, then compares the day with
 * the player's last award index to choose the look. SetLastRewardItemInfo and
 * SetNextRewardItemInfo later override that look for a single cell.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SignRewardItem : ViewComponetBase
{
    /// <summary>
    /// 奖励框底图
    /// </summary>
    public Image rewardBg;
    public Animator iconAni;
    /// <summary>
    /// 奖励图片
    /// </summary>
    public Image rewardIcon;
    /// <summary>
    /// 第几天
    /// </summary>
    public Text dailyDateTextFalse;
    public Text dailyDateTextTrue;
    /// <summary>
    /// 奖励数
    /// </summary>
    public Text rewardNumText;
    /// <summary>
    /// 选中时的遮罩层图片
    /// </summary>
    public Transform MaskImage;
    /// <summary>
    /// Tint for days before the last award index; Intial sets red, green and blue each to
    /// 0x7a/255f, about 0.478.
    /// </summary>
    public Color unableColor;
    public string prize1Path;
    public string prize2Path;
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        unableColor = new Color(0x7a / 255f, 0x7a / 255f, 0x7a / 255f, 1);
        prize1Path = "UI/DailyReward/board_prize01";
        prize2Path = "UI/DailyReward/board_prize02";
        dailyDateTextFalse = transform.FindChildRecursive("DailyDateTextFalse").GetComponent<Text>();
        dailyDateTextTrue = transform.FindChildRecursive("DailyDateTextTrue").GetComponent<Text>();
        rewardBg = transform.FindChildRecursive("RewardBg").GetComponent<Image>();
        iconAni = transform.FindChildRecursive("RewardIconParent").GetComponent<Animator>();
        // The icon animation stays off until a cell becomes the current or countdown day.
        iconAni.enabled = false;
        rewardIcon = transform.FindChildRecursive("RewardIcon").GetComponent<Image>();
        rewardNumText = transform.FindChildRecursive("RewardNumText").GetComponent<Text>();
        MaskImage = transform.FindChildRecursive("MaskImage");
    }
    public void SetRewardItemInfo(Pk2Proto.loginAwardDatas data,int index)
    {
        // 道具名称和icon
        dailyDateTextFalse.text = "Day" + index;
        dailyDateTextTrue.text = "Day" + index;
        string pathIcon;
        // The global id goes through ECSIndexHelper twice: once for its index type, which picks
        // the case below, and once for the second index used to look up the equipment, chest,
        // skill or appearance.
        Pk2Proto.ECSIndexes.Types.IndexType indexType = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo(data.LoginAwardGlobalId).IndexType;
        int secondIndex = Singleton<ECSIndexHelper>.Instance.GetSecondIndex(data.LoginAwardGlobalId);
        switch (indexType)
        {
            case Pk2Proto.ECSIndexes.Types.IndexType.Equipment:
                pathIcon = EquipManager.Instance.GetEquipment((uint)secondIndex).iconPath();
                rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(pathIcon);
                // SetNativeSize first sizes the icon to its sprite, then each case applies its own
                // scale factor so artwork of different sizes fits the cell.
                rewardIcon.SetNativeSize();
                rewardIcon.transform.localScale = Vector3.one * 0.56f;
                break;
            case Pk2Proto.ECSIndexes.Types.IndexType.ChestDrop:
                pathIcon = ChestManager.Instance.GetIconFromLvId((uint)secondIndex);
                rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(pathIcon);
                rewardIcon.SetNativeSize();
                rewardIcon.transform.localScale = Vector3.one * 0.24f;
                break;
            case Pk2Proto.ECSIndexes.Types.IndexType.Skill:
                pathIcon = Singleton<SkillManager>.Instance.GetSkillById(secondIndex).getIconPath();
                rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(pathIcon);
                rewardIcon.SetNativeSize();
                rewardIcon.transform.localScale = Vector3.one * 1.3f;
                break;
            case Pk2Proto.ECSIndexes.Types.IndexType.Coin:
                pathIcon = "UI/Chest/icon_gold_big";
                rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(pathIcon);
                rewardIcon.SetNativeSize();
                rewardIcon.transform.localScale = Vector3.one * 0.6f;
                break;
            case Pk2Proto.ECSIndexes.Types.IndexType.Diamond:
                pathIcon = "UI/Chest/icon_diamond_big";
                rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(pathIcon);
                rewardIcon.SetNativeSize();
                rewardIcon.transform.localScale = Vector3.one * 0.6f;
                break;
            case Pk2Proto.ECSIndexes.Types.IndexType.Appearance:
                pathIcon = BaseAppearanceHelper.GetIconPath(EquipManager.Instance.GetBaseAppearance((uint)secondIndex));
                rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(pathIcon);
                rewardIcon.SetNativeSize();
                rewardIcon.transform.localScale = Vector3.one * 1.5f;
                break;
            case Pk2Proto.ECSIndexes.Types.IndexType.Energy:
                pathIcon = "UI/Main/Icon_Life";
                rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(pathIcon);
                rewardIcon.SetNativeSize();
                rewardIcon.transform.localScale = Vector3.one * 1.8f;
                break;
            // This case sets no scale, so the icon keeps its current localScale; types not listed
            // change neither sprite nor scale.
            case Pk2Proto.ECSIndexes.Types.IndexType.LotteryChip:
                pathIcon = "UI/Roulette/icon_Coupon";
                rewardIcon.sprite = Singleton<SpritePool>.Instance.GetSprite(pathIcon);
                rewardIcon.SetNativeSize();
                break;
            default:
            break;
        }
        // 奖励数目
        string str = "X" + data.LoginAwardNum;
        rewardNumText.text = str;        
        // Days are compared with Loginlastawardindex: with that index at 3, days 1 and 2 are
        // tinted grey on the prize1 background, day 3 gets prize2, the other date label and the
        // running animation, and day 4 onward keep their colors on prize1.
        if (index < Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.Loginlastawardindex)
        {            
            rewardBg.color = unableColor;
            rewardIcon.color = unableColor;
            rewardNumText.color = unableColor;
            rewardBg.sprite = Singleton<SpritePool>.Instance.GetSprite(prize1Path);
            dailyDateTextFalse.gameObject.SetActive(true);
            dailyDateTextTrue.gameObject.SetActive(false);
        }
        else if (index == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.Loginlastawardindex)
        {
            rewardBg.sprite = Singleton<SpritePool>.Instance.GetSprite(prize2Path);
            dailyDateTextFalse.gameObject.SetActive(false);
            dailyDateTextTrue.gameObject.SetActive(true);
            iconAni.enabled = true;
        }
        else
        {            
            rewardBg.sprite = Singleton<SpritePool>.Instance.GetSprite(prize1Path);
            dailyDateTextFalse.gameObject.SetActive(true);
            dailyDateTextTrue.gameObject.SetActive(false);
        }
        // Runs after the sprite swap so the background takes the size of the chosen prize image.
        rewardBg.SetNativeSize();
    }
    /// <summary>
    /// Turns a cell into the claimed look: grey tint, prize1 background, the plain date label and
    /// the animation stopped.
    /// </summary>
    public void SetLastRewardItemInfo()
    {
        {
            rewardBg.color = unableColor;
            rewardIcon.color = unableColor;
            rewardNumText.color = unableColor;
            rewardBg.sprite = Singleton<SpritePool>.Instance.GetSprite(prize1Path);
            dailyDateTextFalse.gameObject.SetActive(true);
            dailyDateTextTrue.gameObject.SetActive(false);
            rewardBg.SetNativeSize();
            iconAni.enabled = false;
        }
    }
    public void SetNextRewardItemInfo()
    {
        rewardBg.sprite = Singleton<SpritePool>.Instance.GetSprite(prize1Path);
        dailyDateTextFalse.gameObject.SetActive(false);
        dailyDateTextTrue.gameObject.SetActive(true);
        // ts is the time elapsed since StartAwardTime, with both ends in UTC.
        TimeSpan ts = DateTime.UtcNow - TimeHelper.GetUtcTime(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.StartAwardTime);
        // Time left until the next whole day since the start: with ts at 2 days 5 h 30 min,
        // FromDays(3) minus ts leaves 18 h 30 min, shown as hours and minutes, each followed by
        // its localized suffix.
        TimeSpan ts2 = TimeSpan.FromDays(ts.Days + 1) - ts;
        dailyDateTextTrue.text = ts2.Hours + (string)Singleton<TextManager>.Instance["TXT_00299"] + ts2.Minutes + (string)Singleton<TextManager>.Instance["TXT_00300"];
        // Unlike the day labels, the countdown label loses its outline and takes a fixed color.
        dailyDateTextTrue.GetComponent<Outline>().enabled = false;
        dailyDateTextTrue.color = new Color(0x31 / 255f, 0x6e / 255f, 0xa9 / 255f, 1);

        rewardBg.SetNativeSize();
        iconAni.enabled = true;
    }
    /// <summary>
    /// Turns a Unix time in seconds into local time: appending seven zeros multiplies by 10^7,
    /// giving 100-ns ticks, so 60 becomes 600000000 ticks, one minute, added to the epoch converted
    /// to local time. Even the largest UInt32 gives about 4.3e16 ticks, which fits in a long.
    /// </summary>
    public DateTime GetLocalTime(UInt32 timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        DateTime targetDt = dtStart.Add(toNow);
        return targetDt;
    }
}
