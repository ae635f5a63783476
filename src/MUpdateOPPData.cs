/*
 * Applies a skill's config expression to the side opposite the skill user, then recalculates that
 * side's enhanced abilities. Apply builds the same text as the base, with tab-indented ParamN
 * lines from growth data followed by the trimmed expression lines, and sends it through this
 * class's ChangeConfig. It does not call base.Apply, so the 'Skill Mechanism Paras' sections are
 * not cleared first. Revert leaves the written config in place and only resets IsOver.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class MUpdateOPPData : MechanismBase
{
    public SkillDelegate skillDurationTime;

    public MUpdateOPPData() { }

    /// <summary>
    /// This mirrors the base, so a MyPlayer skill writes the opponent's config and an OppPlayer
    /// skill writes my config.
    /// </summary>
    protected override void ChangeConfig(string expression)
    {
        if (belongedSkill.SkillUser == SkillUser.MyPlayer)
        {
            GameConfigurations.Instance.ChangeOppConfig(expression, "GetGameConfigurations");
        }
        else
        {
            GameConfigurations.Instance.ChangeMyConfig(expression, "GetGameConfigurations");
        }
    }

    /// <summary>
    /// 机制生效时
    /// </summary>
    protected override void Apply()
    {
        if (!string.IsNullOrEmpty(Expression))
        {
            int id = belongedSkill.SkillID;
            int lvl = belongedSkill.SkillLevel;
            var data = Singleton<SkillManager>.Instance.GetGrowthData(id, lvl);
            StringBuilder sb = new StringBuilder();

            // FiltPercent turns percentages into fractions, e.g. param1 '20%' adds the line
            // 'Param1=0.2', and null growth data adds no ParamN lines.
            string param1 = data == null ? null : FiltPercent(data.param1);
            string param2 = data == null ? null : FiltPercent(data.param2);
            string param3 = data == null ? null : FiltPercent(data.param3);
            string param4 = data == null ? null : FiltPercent(data.param4);

            if (!string.IsNullOrEmpty(param1))
                sb.AppendLine("\tParam1=" + float.Parse(param1));
            if (!string.IsNullOrEmpty(param2))
                sb.AppendLine("\tParam2=" + float.Parse(param2));
            if (!string.IsNullOrEmpty(param3))
                sb.AppendLine("\tParam3=" + float.Parse(param3));
            if (!string.IsNullOrEmpty(param4))
                sb.AppendLine("\tParam4=" + float.Parse(param4));

            // Splitting on '\n' and trimming also strips any trailing '\r', and empty entries are
            // dropped.
            string[] lines = Expression.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                sb.AppendLine("\t" + line.Trim());
            }

            ChangeConfig(sb.ToString());
            // Abilities are recalculated for the other side, whose config was written.
            if (belongedSkill.SkillUser == SkillUser.MyPlayer)
            {
                oppPlayer.RecalEnhancedAbiliteis();
                
            }
            else
            {
                myPlayer.RecalEnhancedAbiliteis();
            }

        }
        // IsOver is set even when Expression is empty.
        IsOver = true;
    }



    private IEnumerator time(float t)
    {
        yield return new WaitForSeconds(t);

         Player.SetKeeperConfig("IsJumpOpp", false);

    }

    public override void Revert()
    {
        if (!this.IsOver) return;
        this.IsOver = false;
    }
}
