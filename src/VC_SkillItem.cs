/*
 * One entry in a skill list. SetParams stores the skill, its SkillInfo from SkillManager, a click
 * callback and the groove type, then redraws the entry: new-skill tip, equipped marker, icon, and
 * either level badge, upgrade hint and owned count when the skill is usable, or a lock with its
 * required stadium level when it is not. A click on the icon goes to OnPoint, which calls the
 * callback and clears the new mark through Tips. Refresh repeats the last SetParams with onPopUp
 * back at false.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using System;

public class VC_SkillItem : MonoBehaviour
{
    const string ICON_PATH = "UI/AbilityIcons/";

    public RectTransform rectTransform
    {
        get
        {
            return transform as RectTransform;
        }
    }

    public Pk2Proto.Skill skill;
    public SkillInfo skillInfo;

    Action<Pk2Proto.Skill> onPoint;
    Image skillIcon;
    Button iconButton;
    Image lvImage;
    Text lvText;
    Text countText;
    Transform canUpTf;
    Image canupBgImage;
    Image maskImage;
    Image lockImage;
    Text descText1;
    Text descText2;
    Animator shakeAnimator;
    Animator upAnimator;
    Image equipedImage;

    GameObject tip;

    /// <summary>
    /// Color takes floats from 0 to 1, so the 0 to 255 components are divided by 255; this color
    /// marks a nonzero owned count and noItemColor a zero one.
    /// </summary>
    Color haveItemColor = new Color(255 / 255f, 228 / 255f, 0 / 255f);
    Color noItemColor = Color.white;

    bool inited;

    GrooveType grooveType;

    void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        var rect = transform as RectTransform;

        skillIcon = transform.FindChildRecursive("SkillIcon",false).GetComponent<Image>();
        iconButton = skillIcon.GetComponent<Button>();
        iconButton.onClick.AddListener(this.OnPoint);

        lvImage = transform.FindChildRecursive("LvImage", false).GetComponent<Image>();
        lvText = lvImage.GetComponentInChildren<Text>();

        countText = transform.FindChildRecursive("CountText", false).GetComponent<Text>();

        canUpTf = transform.FindChildRecursive("CanUpImage", false);
        // The upgrade hint starts hidden; SetParams shows it only when an upgrade is affordable.
        canUpTf.gameObject.SetActive(false);

        descText1 = transform.FindChildRecursive("DescText1", false).GetComponent<Text>();
        descText2 = transform.FindChildRecursive("DescText2", false).GetComponent<Text>();

        maskImage = transform.FindChildRecursive("MaskImage", false).GetComponent<Image>();
        lockImage = transform.FindChildRecursive("LockImage", false).GetComponent<Image>();

        canupBgImage = transform.FindChildRecursive("CanUpBgImage", false).GetComponent<Image>();

        shakeAnimator = skillIcon.GetComponent<Animator>();
        equipedImage = transform.FindChildRecursive("SelectImage", false).GetComponent<Image>();
        equipedImage.gameObject.SetActive(true);

        // Passing true includes inactive children, which is needed because canUpTf was just
        // deactivated.
        upAnimator = canUpTf.GetComponentInChildren<Animator>(true);

        tip = transform.FindChildRecursive("TipImage", false).gameObject;
    }

    void OnEnable()
    {
        Init();
        shakeAnimator.Play("PowerIconPop", 0, 1);
    }

    /// <summary>
    /// Returns 0 when no skill has been set yet.
    /// </summary>
    public uint GetSkillId()
    {
        return skill != null ? skill.SkillId : 0;
    }

    public void PlayShakeAnim()
    {
        shakeAnimator.Play("PowerIconPop", 0, 0);
    }

    public void Refresh()
    {
        SetParams(skill, onPoint, grooveType);
    }

    bool isNewed;

    public void SetParams(Pk2Proto.Skill skill, Action<Pk2Proto.Skill> onPoint, GrooveType grooveType, bool onPopUp = false)
    {
        this.grooveType = grooveType;
        this.skill = skill;
        // skill must not be null, since its SkillId is read here; skillInfo may be null, which the
        // code below treats as level 1 with none owned.
        this.skillInfo = Singleton<SkillManager>.Instance.GetSkillInfo(skill.SkillId);
        this.onPoint = onPoint;

        if (!inited)
        {
            Init();
        }

        isNewed = Tips.Instance.IsNewSkill(skill.SkillId);
        // The new-skill tip shows only for a new skill outside popup mode.
        tip.SetActive(!onPopUp && isNewed);

        // 是否已选择
        equipedImage.enabled = Singleton<SkillManager>.Instance.OnGroove(skill.SkillId, grooveType) != GrooveUtility._invalidGroovePos;

        // Restarts the upgrade hint animation from its first frame on every redraw.
        upAnimator.Play("play", 0, 0);

        (transform as RectTransform).anchoredPosition = new Vector2(11f, 0f);
        skillIcon.sprite = ResourceManager.Instance.Load<Sprite>(ICON_PATH + skill.SkillData.Icon);
        // 场馆等级小于技能要求等级，那么显示解锁等级
        if (Singleton<DataCenter>.Instance.MaxStaNum >= skill.SkillData.StadiumLv
            || (skillInfo != null && skillInfo.OwnedCount != 0))
        {
            // 1.场馆等级达到技能要求等级，
            int sLv = skillInfo != null ? skillInfo.SkillLevel : 1;
            // Reached when the highest stadium level meets the skill's requirement or at least one
            // is owned; e.g. a requirement of 3 with MaxStaNum 2 still counts as usable when
            // OwnedCount is 1.
            lockImage.gameObject.SetActive(false);
            maskImage.gameObject.SetActive(false);
            lvImage.gameObject.SetActive(true);

            // Upgrade check: cost is the CoinCost of the enhancement whose level is one above the
            // current one; with no match cost stays 0 and any coin count passes. Example: level 2
            // looks up the level-3 enhancement and compares its cost with CoinCount.
            if (sLv != skill.SkillData.MaxLevel)
            {
                // 升级了
                int cost =0;
                for (int j = 0; j < skill.Enhancements.Count; j++)
                {
                    if (skill.Enhancements[j].SkillLevel == sLv+1)
                    {
                        cost = skill.Enhancements[j].CoinCost;
                        break;
                    }
                }
                // When affordable and not in a popup, the upgrade hint and its background replace
                // the level badge.
                if (!onPopUp && Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount >= (uint)cost)
                {
                    canUpTf.gameObject.SetActive(true);

                    canupBgImage.gameObject.SetActive(true);

                    lvImage.gameObject.SetActive(false);
                }
                else
                {
                    canUpTf.gameObject.SetActive(false);
                    canupBgImage.gameObject.SetActive(false);
                }
            }
            else
            {
                canUpTf.gameObject.SetActive(false);
                canupBgImage.gameObject.SetActive(false);
            }

            if (skillInfo!=null)
            {
                // At max level the badge uses the max sprite and hides the number; otherwise it
                // shows the level on the regular badge.
                if (skillInfo.SkillLevel == skill.SkillData.MaxLevel)
                {
                    lvImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Abilities/bg_lvmax");
                    lvText.enabled = false;
                }
                else
                {
                    lvText.enabled = true;
                    lvText.text = skillInfo.SkillLevel.ToString();
                    lvImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Abilities/bg_lv");
                }

                countText.text = "x" + skillInfo.OwnedCount;
                // A zero count gets the plain color, any other count the highlight color.
                if (skillInfo.OwnedCount == 0)
                {
                    countText.color = noItemColor;
                }
                else
                {
                    countText.color = haveItemColor;
                }
            }
            else
            {
                // Without SkillInfo the count reads x0 in the plain color.
                countText.text = "x" + 0;
                countText.color = noItemColor;
            }
            countText.enabled = true;
            descText1.enabled = false;
            descText2.enabled = false;
        }
        else
        {
            // 2.场馆等级达不到技能要求等级，显示解锁等级
            lvImage.gameObject.SetActive(false);
            // Locked display: the lock, mask and two description texts replace the count and
            // upgrade hint.
            lockImage.gameObject.SetActive(true);
            maskImage.gameObject.SetActive(true);
            descText1.enabled = true;
            descText2.enabled = true;
            countText.enabled = false;

            canupBgImage.gameObject.SetActive(false);
            canUpTf.gameObject.SetActive(false);

            descText1.text = Singleton<TextManager>.Instance["TIPS_00052"];
            // The required stadium level is filled into the localized format string.
            descText2.text = string.Format(Singleton<TextManager>.Instance["TIPS_00053"], skill.SkillData.StadiumLv);
        }
    }

    public void OnPoint()
    {
        // The callback receives the skill currently shown, including when Refresh has redrawn it.
        if (onPoint != null)
        {
            onPoint(skill);
        }
        // The new mark is cleared only once: isNewed is reset after Tips records that the skill
        // was looked at.
        if (isNewed)
        {
            Tips.Instance.LookedSkill(skill.SkillId);
            this.isNewed = false;
            this.tip.SetActive(false);
        }
    }

}
