/*
 * Base for skill mechanisms, each holding a trigger opcode and running Apply whenever a received
 * message carries it, with Revert clearing IsOver. Config reads and writes go to the skill user's
 * side, chosen from belongedSkill.SkillUser, so belongedSkill must be set before any message
 * arrives. The default Apply empties both sides' 'Skill Mechanism Paras' sections, writes growth
 * params and the expression into the user's config, and recalculates that player's abilities.
 * Subclasses override Apply, Revert, ChangeConfig and DeepCopy to add effects and to reset their
 * own per-use state.
 */
using System;
using Google.Protobuf;
using Pk2Proto;
using System.Text;
using UnityEngine;

/// <summary>
/// 机制基类
/// </summary>
public class MechanismBase : IFixedUpdate, IGameMessageReceiver
{
    /// <summary>
    /// 所属技能
    /// </summary>
    public Skill belongedSkill;
    /// <summary>
    /// 该机制消息类型
    /// </summary>
    public MechanismType MechiaismType { get; set; }

    public int Id;
    public Ball ball;
    /// <summary>
    /// Multi-line config text, where each non-empty line becomes one tab-indented entry in Apply.
    /// </summary>
    public string Expression;
    protected Player myPlayer;
    protected Player oppPlayer;
    /// <summary>
    /// Opcode that makes ReciveMessage call Apply.
    /// </summary>
    public OPCODE_GAME TriggerMsg;
    /// <summary>
    /// Set true by Apply, and subclass Revert methods check it before undoing anything.
    /// </summary>
    public bool IsOver;

    /// <summary>
    /// The ball and both players are looked up once at construction, so they must already exist,
    /// and copies reuse these references.
    /// </summary>
    public MechanismBase()
    {
        ball = EntityManager.Instance.GetEntity(Etype.Ball) as Ball;
        myPlayer = Player.GetMyPlayer();
        oppPlayer = Player.GetOppPlayer();
    }

    //获取配置
    public T GetConig<T>(string key)
    {
        // An OppPlayer skill reads from the opponent config, any other user from my config.
        if (belongedSkill.SkillUser == SkillUser.MyPlayer)
        {
            return GameConfigurations.Instance.GetMyConfig<T>(key);
        }
        else
        {
            return GameConfigurations.Instance.GetOppConfig<T>(key);
        }
    }

    /// <summary>
    /// 以指定形式修改参数
    /// </summary>
    /// <param name="expression"></param>
    protected virtual void ChangeConfig(string expression)
    {
        if (belongedSkill.SkillUser == SkillUser.MyPlayer)
            GameConfigurations.Instance.ChangeMyConfig(expression, "GetGameConfigurations");
        else
            GameConfigurations.Instance.ChangeOppConfig(expression, "GetGameConfigurations");
    }

    /// <summary>
    /// 修正技能标识符,因为射手与守门员是会交换的
    /// </summary>
    /// <param name="str"></param>
    protected string FixSkillPrefix(string str)
    {
        // Lowercasing first makes the prefix match case-insensitive, and the result stays
        // lowercase for both sides.
        str = str.ToLower();
        if (belongedSkill.SkillUser == SkillUser.OppPlayer)
        {
            // Replace swaps every occurrence, not only the leading one.
            if (str.StartsWith("myplayer"))
            {
                str = str.Replace("myplayer", "oppplayer");
            }

            else if (str.StartsWith("oppplayer"))
            {
                str = str.Replace("oppplayer", "myplayer");
            }
        }
        return str;
    }

    /// <summary>
    /// 拷贝机制，拷贝方式为浅拷贝，主要供技能对象进行拷贝使用。
    /// 因为被拷贝的数据中大部分都是公用的不需要拷贝，所以这个基类的实现为浅拷贝，子类继续重写
    /// </summary>
    /// <returns></returns>
    public virtual MechanismBase DeepCopy()
    {
        // MemberwiseClone copies every field, so players, ball and skill stay shared between copy
        // and original, and subclasses with per-use state reset it in their overrides.
        MechanismBase m = this.MemberwiseClone() as MechanismBase;
        m.ball = this.ball;
        m.myPlayer = this.myPlayer;
        m.oppPlayer = this.oppPlayer;
        m.Expression = Expression;
        m.Id = Id;
        m.TriggerMsg = TriggerMsg;
        m.belongedSkill = belongedSkill;
        m.MechiaismType = MechiaismType;
        return m;
    }

    /// <summary>
    /// Keeps characters up to the first '%', and if one is found parses them and divides by 100,
    /// e.g. '15%' gives '0.15' while '3.5' comes back unchanged.
    /// </summary>
    public string FiltPercent(string s)
    {
        StringBuilder temp = new StringBuilder();
        bool isflip = false;

        for (int i = 0; i < s.Length; i++)
        {
            if (s.ToCharArray()[i] == '%')
            {
                isflip = true;
                break;
            }
            else { temp.Append(s.ToCharArray()[i].ToString()); }

        }

        if (isflip == true)
            return (float.Parse(temp.ToString()) / 100).ToString();
        else
            return temp.ToString();
    }

    /// <summary>
    /// 机制生效时
    /// </summary>
    protected virtual void Apply()
    {
         // Both sections are emptied on every Apply, even when Expression is empty.
         GameConfigurations.Instance.ClearMySection("Skill Mechanism Paras");
         GameConfigurations.Instance.ClearOppSection("Skill Mechanism Paras");
         if (!string.IsNullOrEmpty(Expression))
        {
            int id = belongedSkill.SkillID;
            int lvl = belongedSkill.SkillLevel;
            // Growth data for this skill id and level supplies Param1 to Param4, and null data or
            // empty params add no line.
            var data = Singleton<SkillManager>.Instance.GetGrowthData(id, lvl);
            StringBuilder sb = new StringBuilder();

            string param1 = data==null?null:FiltPercent(data.param1);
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

            string[] lines = Expression.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                sb.AppendLine("\t"+line.Trim());
            }

            // The text goes through the overridable ChangeConfig, which is how subclasses redirect
            // it to the other side.
            ChangeConfig(sb.ToString());
            // Abilities are recalculated for the user whose config the base ChangeConfig wrote.
            if (belongedSkill.SkillUser == SkillUser.MyPlayer)
            {
                myPlayer.RecalEnhancedAbiliteis();
            }
            else
            {
                oppPlayer.RecalEnhancedAbiliteis();
            }
            
        }
        IsOver = true;
    }

    /// <summary>
    /// 机制不生效时
    /// </summary>
    public virtual void Revert()
    {
        IsOver = false;
    }

    public virtual void OnFixedUpdate()
    {}

    public virtual void ReciveMessage(IMessage message)
    {
        var opCode = message.OpCode();
        // Apply runs on every matching message, whether or not IsOver is already set.
        if (opCode == TriggerMsg)
        {
            Apply();
        }
    }
}
