/*
 * Builds a test panel with one button per skill, covering common skills plus shoot or keep skills
 * depending on the game mode. The grid's first child is the template and is cloned for each
 * further skill. A click posts a UseSkillMsg to the local game message handler for the next frame,
 * at the level chosen in the dropdown. The panel is shown only when the TestSkill config is true.
 */
using PK2;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VC_LocalTestSKill : ViewComponetBase
{
    /// <summary>
    /// Static, so the chosen index survives re-creation of the panel; index 0 means skill level 1.
    /// </summary>
    public static int dropDownVal = 0;
    private Transform skillGrid;
    private GameObject skillButtonOrign;
    private Dropdown skillLevelDropDown;
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);

        skillGrid = this.transform.Find("skillGrid");
        skillButtonOrign = skillGrid.transform.GetChild(0).gameObject;
        skillLevelDropDown = this.transform.Find("skillLevelDropDown").GetComponent<Dropdown>();
        skillLevelDropDown.value = dropDownVal;
        skillLevelDropDown.onValueChanged.AddListener(onSkillLevelChanged);

        List<Skill> skills;
        if (Game.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            skills = SkillManager.Instance.allSkills.FindAll(delegate (Skill s) { return s.SkillType == Pk2Proto.SkillType.CommonSkill || s.SkillType == Pk2Proto.SkillType.ShootSkill; });
        }
        else
        {
            skills = SkillManager.Instance.allSkills.FindAll(delegate (Skill s) { return s.SkillType == Pk2Proto.SkillType.CommonSkill || s.SkillType == Pk2Proto.SkillType.KeepSkill; });
        }
        for (int i = 0; i < skills.Count; i++)
        {
            var skill = skills[i];
            // The first skill reuses the template itself; if no skills match, the template keeps
            // its existing text and name.
            if (i == 0)
            {
                skillButtonOrign.GetComponentInChildren<Text>().text = skill.CName;
                skillButtonOrign.name = skill.SkillID.ToString();

                skillButtonOrign.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    // The skill id is read back from the button's name, which holds the SkillID.
                    OnClickSkill(int.Parse(skillButtonOrign.name));
                });
            }
            else
            {
                GameObject button = GameObject.Instantiate(skillButtonOrign, skillButtonOrign.transform.parent);
                button.name = skill.SkillID.ToString();
                button.GetComponentInChildren<Button>().onClick.AddListener(delegate ()
                {
                    OnClickSkill(int.Parse(button.name));
                });
                button.GetComponentInChildren<Text>().text = skill.CName;
            }
        }
        if (GameConfigurations.Instance.GetMyConfig<bool>("TestSkill"))
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void onSkillLevelChanged(int val)
    {
        dropDownVal = val;
    }

    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();
        if (Input.GetKeyDown(KeyCode.V))
        {
        }
    }
    void OnClickSkill(int id)
    {
        var skill = SkillManager.Instance.GetSkillById(id);

        // Example: dropdown index 2 gives level 3, clamped to MaxLevel, so a skill with MaxLevel 2
        // uses level 2.
        var tmp = dropDownVal + 1;
        var useLevel = Mathf.Clamp(tmp, 1, skill.MaxLevel);

        Pk2Proto.UseSkillMsg useSkillMsg = new global::Pk2Proto.UseSkillMsg();
        useSkillMsg.FrameId = FrameManager.Instance.FrameId + 1;
        useSkillMsg.SkillId = id;
        useSkillMsg.SkillLevel = useLevel;
        useSkillMsg.PlayerId = (int)DataCenter.Instance.MyPlayerMsg.BasicData.Id;
        // Delivered to the local game handler, not sent through SendExternalMsg.
        Game.Instance.ReciveMessage(useSkillMsg);
    }
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
    }
}
