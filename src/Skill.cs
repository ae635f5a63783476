/*
 * Runs a skill as an ordered chain of mechanism groups. UseSkill copies both sides' configuration
 * parameters, marks every mechanism as not over, clears the record of started groups and sends a
 * use-skill message. ReciveMessage passes that message only to the first group that is not yet
 * over. Each OnFixedUpdate ticks all groups, then starts a group once the group before it has
 * finished. Revert undoes the groups in reverse order and writes the copied parameters back, so it
 * relies on UseSkill having run first.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using System.Linq;

/// <summary>
/// 技能类，保存每个技能
/// </summary>
public class Skill : IFixedUpdate, IGameMessageReceiver
{
    /// <summary>
    /// This counter is shared by all skills and only grows; SkillHashCode returns the value
    /// taken when the instance was created.
    /// </summary>
    private static int hashCode = 1;
    private readonly int instanceHashCode;
    public Skill()
    {
        // The counter is pre-incremented from 1, so the first skill gets 2, the next 3, and so on.
        instanceHashCode = ++hashCode;
        MechanismIds = new List<int>();
        MechanismGroups = new List<MechanismGroup>();
    }

    #region 对策划公开的属性
    //编号
    public int SkillID;
    //名称
    private string _nameId;
    //最大上限
    public int MaxLevel;
    //技能等级
    private int skillLevel;
    //触发功能的阶段id
    public int TriggerType;
    //触发功能(0)/投射功能(1)/持续功能(2)
    //技能使用阶段
    public int TurnType;
    //图标路径
    public string SkillIcon;
    //稀有度
    public int Quality;
    //介绍文本
    private string _descId;
    //战斗力
    public int PassionCost;
    /// <summary>
    /// 技能功能机制
    /// </summary>
    public List<int> MechanismIds;
    /// <summary>
    /// 技能引擎用到的代号
    /// </summary>
    public string CName;

    /// <summary>
    /// 技能拥有者
    /// </summary>
    public SkillUser SkillUser;



    /// <summary>
    /// The copy of my side's parameters taken in UseSkill; Revert writes it back, together with
    /// oppConfigSnapShoot for the opponent.
    /// </summary>
    private Dictionary<string, object> myConfigSnapShoot;

    private Dictionary<string, object> oppConfigSnapShoot;

    private Dictionary<string, object> myConfigs;

    private Dictionary<string, object> oppConfigs;

    #endregion

    /// <summary>
    /// List order is run order: ReciveMessage and the handoff in OnFixedUpdate both depend on group
    /// indexes.
    /// </summary>
    public List<MechanismGroup> MechanismGroups;
    #region 属性
    /// <summary>
    /// 技能名
    /// </summary>
    public string SkillName
    {
        get
        {
            if (string.IsNullOrEmpty(_nameId))
            {
                return string.Empty;
            }
            return (string)Singleton<TextManager>.Instance[_nameId];
        }
        set { _nameId = value; }
    }

    /// <summary>
    /// 技能等级
    /// </summary>
    public int SkillLevel
    {
        get { return skillLevel; }
        // The clamp reads MaxLevel as it is now, so MaxLevel must be set before SkillLevel. With
        // MaxLevel 5, setting 9 stores 5 and setting 0 stores 1.
        set { skillLevel = Mathf.Clamp(value, 1, MaxLevel); }
    }

    /// <summary>
    /// 描述
    /// </summary>
    public string Description
    {
        get
        {
            if (string.IsNullOrEmpty(_descId))
            {
                return string.Empty;
            }
            ////    Param1 描述里掌握技巧的数值
            ////    Param2 描述里熟能生巧的数值
            ////    Param3 描述里临门一脚的数值
            ////    Param4 描述里未来之眼的数值
            string content = (string)Singleton<TextManager>.Instance[_descId];
            if (string.IsNullOrEmpty(content))
            {
                return content;
            }
            // Growth data for this skill at its current level supplies the four placeholder values
            // in the description.
            SkillGrowthData data = Singleton<SkillManager>.Instance.GetGrowthData(SkillID, SkillLevel);
            if (data == null)
            {
                // With no growth data, the unformatted template text is returned.
                return (string)Singleton<TextManager>.Instance[_descId];
            }
            // Fills {0}..{3} with param1..param4; a template that uses a higher index makes
            // string.Format throw a FormatException.
            string ret = string.Format(content, data.param1, data.param2, data.param3, data.param4);
            return ret;
        }
        set { _descId = value; }
    }

    #endregion

    #region 方法
    /// <summary>
    /// 服务器技能类型
    /// </summary>
    public SkillType SkillType
    {
        get
        {
            // TurnType 0, 1 and 2 map to the three server types; any other value yields Unknow.
            if (TurnType == 0)
            {
                return SkillType.CommonSkill;

            }
            if (TurnType == 1)
            {
                return SkillType.ShootSkill;

            }
            if (TurnType == 2)
            {
                return SkillType.KeepSkill;

            }
            return SkillType.Unknow;
        }
    }

    /// <summary>
    /// 取icon路径
    /// </summary>
    /// <returns></returns>
    public String getIconPath()
    {
        return "UI/AbilityIcons/" + SkillIcon;
    }

    /// <summary>
    /// 获取每一个技能的hashcode
    /// </summary>
    public int SkillHashCode
    {
        get
        {
            return instanceHashCode;
        }
    }

    /// <summary>
    /// 池子里的技能图标和道具图标是同一个
    /// </summary>
    public bool IsItemSKill
    {
        get
        {
            return string.IsNullOrEmpty(SkillIcon);
        }
    }
    #endregion

    #region 代理给技能
    /// <summary>
    /// 使用技能
    /// </summary>
    public void UseSkill()
    {
        //记录当前使用技能前的配置参数
        myConfigSnapShoot = new Dictionary<string, object>(GameConfigurations.Instance.GetMyParameters());
        // Both snapshots are new dictionaries, so later changes to the live parameters leave them
        // as they were.
        oppConfigSnapShoot = new Dictionary<string, object>(GameConfigurations.Instance.GetOppParameters());
        // Without this reset, groups left over from the previous use would still count as over,
        // and ReciveMessage would skip past them.
        InitialAllSKillMecahism();
        // Emptying the record lets OnFixedUpdate start each later group again during this use.
        haveSendGroup.Clear();
        ClientInnerMsg useskillmessage = new ClientInnerMsg(OPCODE_GAME.MsgUseSkill);
        ReciveMessage(useskillmessage);
    }

    private void InitialAllSKillMecahism()
    {
        foreach (var @group in MechanismGroups)
        {
            foreach (var mechanism in @group.mechanisms)
            {
                mechanism.IsOver = false;
            }

        }
    }

    /// <summary>
    /// 使用技能默认播放的回放及特效
    /// </summary>
    public void ApplyDefaultUseSkillEffect()
    {
        var emsg = new EmojiMsg();
        emsg.Emoji = EmojiType.EffectPowerKick;
        emsg.FrameId = Singleton<FrameManager>.Instance.FrameId + 1;
        // The visual effect and the emoji message are produced only when frames are not being
        // rewound.
        if (!Singleton<FrameManager>.Instance.IsRewind)
        {
            Effects.Instance.Play(EffectID.Effect_StartSkill, Player.GetMyPlayer().transform.position);
            emsg.UserId = Singleton<DataCenter>.Instance.MyId;           
            Singleton<Game>.Instance.ReciveMessage(emsg);
        }
    }

    /// <summary>
    /// 技能效果回滚
    /// </summary>
    public void Revert()
    {
        // Later groups are undone before earlier ones, which reverses the order they ran in.
        for (int i = this.MechanismGroups.Count - 1; i >= 0; i--)
        {
            MechanismGroups[i].Revert();
        }

        // If UseSkill never ran, these snapshots are still null.
        GameConfigurations.Instance.SetMyConfigs(myConfigSnapShoot);
        GameConfigurations.Instance.SetOppConfigs(oppConfigSnapShoot);
        haveSendGroup.Clear();

    }

    /// <summary>
    /// 技能执行周期
    /// </summary>
    public void OnFixedUpdate()
    {

        foreach (var @group in MechanismGroups)
        {
            @group.OnFixedUpdate();
        }
        // Group i gets the use-skill message once group i-1 is over and group i is not. Example:
        // when group 0 finishes, group 1 is started and index 1 is recorded, so it is not sent
        // again on later frames. Only the group just before is checked. An empty group always
        // counts as over, so the group after it starts on the first tick.
        for (int i = 1; i < MechanismGroups.Count; i++)
        {
            bool fl = false;
            fl = MechanismGroups[i - 1].IsOver;
            bool tl = MechanismGroups[i].IsOver;
            if (fl == true && tl == false&&!haveSendGroup.Contains(i))
            {
                ClientInnerMsg useskillmessage = new ClientInnerMsg(OPCODE_GAME.MsgUseSkill);
                MechanismGroups[i].ReciveMessage(useskillmessage);
                haveSendGroup.Add(i);
            }

        }
    }

    //记录已经发过消息的Group
    List<int> haveSendGroup = new List<int>();

    /// <summary>
    /// 技能接收消息
    /// </summary>
    public void ReciveMessage(IMessage message)
    {
        // The message reaches one group at most; if every group is over, it is dropped.
        for (int i = 0; i < MechanismGroups.Count; i++)
        {
            if (!MechanismGroups[i].IsOver)
            {
                MechanismGroups[i].ReciveMessage(message);
                break;
            }

        }
    }
    #endregion
}
