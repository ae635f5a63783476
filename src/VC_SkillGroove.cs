/*
 * View for a groove slot holding a skill: SetParams stores the skill id, position and groove type,
 * fetches the server skill and SkillInfo from SkillManager, then shows the icon from the
 * AbilityIcons resource folder and the owned count. A click on either the icon or the remove
 * button asks SkillManager to remove whatever sits at this slot's position and type. Child lookups
 * happen once in Init, which OnEnable, RemoveSkill and SetParams call first.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class VC_SkillGroove : MonoBehaviour
{
    const string ICON_PATH = "UI/AbilityIcons/";

    uint _groovePos = _invalidPos;

    public uint groovePos
    {
        get
        {
            return _groovePos;
        }
        set
        {
            _groovePos = value;
        }
    }

    Pk2Proto.Skill skill;
    SkillInfo skillInfo;
    uint skillId;
    GrooveType type;

    Button skillButton;
    Image skillIcon;
    Text countText;
    Button removeButton;

    const uint _invalidPos = SkillManager.grooveNoSkill;

    Animator shakeAnimator;

    public void ResetInvalidPos()
    {
        groovePos = _invalidPos;
    }

    public bool InvalidPos()
    {
        return groovePos == _invalidPos;
    }

    bool inited;
    void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        skillIcon = transform.FindChildRecursive("SkillIcon", false).GetComponent<Image>();
        skillButton = skillIcon.GetComponent<Button>();
        skillButton.onClick.AddListener(RemoveSkill);

        removeButton = transform.FindChildRecursive("RemoveButton", false).GetComponent<Button>();
        removeButton.onClick.AddListener(RemoveSkill);

        countText = transform.FindChildRecursive("CountText", false).GetComponent<Text>();

        shakeAnimator = skillIcon.GetComponent<Animator>();
    }

    void OnEnable()
    {
        Init();
        // Normalized time 1 jumps the pop animation to its last frame, so enabling shows the icon
        // at rest; PlayShakeAnim starts it at 0 to play it through.
        shakeAnimator.Play("PowerIconPop", 0, 1);
    }

    public void PlayShakeAnim()
    {
        shakeAnimator.Play("PowerIconPop", 0, 0);
    }

    public void RemoveSkill()
    {
        Init();
        // Uses the stored position and type, so it acts on whatever SetParams last set.
        Singleton<SkillManager>.Instance.RemoveSkillFromGroove(this.groovePos, this.type);
    }

    public void SetParams(uint skillId, uint pos, GrooveType type)
    {
        Init();
        this.skillId = skillId;
        this.groovePos = pos;
        this.type = type;
        skill = Singleton<SkillManager>.Instance.GetServerSkill(skillId);
        skillInfo = Singleton<SkillManager>.Instance.GetSkillInfo(skillId);

        // If either lookup is null the method stops before activating the object or changing the
        // icon, so the old display remains while the new id, position and type are already stored.
        if (skillInfo == null || skill == null)
        {
            return;
        }

        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        (transform as RectTransform).offsetMax = Vector2.zero;
        (transform as RectTransform).offsetMin = Vector2.zero;

        skillIcon.sprite = ResourceManager.Instance.Load<Sprite>(ICON_PATH + skill.SkillData.Icon);
        // Shows the owned count prefixed by x, e.g. x3.
        countText.text = "x" + skillInfo.OwnedCount;

    }

}
