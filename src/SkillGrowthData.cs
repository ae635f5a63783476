/// <summary>
/// Skill level record from JSON. The params are kept as strings, and the value -1 is used as a
/// special marker in param3.
/// </summary>
public class SkillGrowthData
{
    /// <summary>
    /// 技能升级带来的属性变化Id
    /// </summary>
    public int id;
    /// <summary>
    /// 技能升级带来的属性变化Level
    /// </summary>
    public int level;
    /// <summary>
    /// 球速 倍数
    /// </summary>
    public string param1;
    /// <summary>
    /// 球速持续时间(s)
    /// </summary>
    public string param2;
    /// <summary>
    /// 击飞球概率（-1的写法代表选取的球员不能更改）
    /// </summary>
    public string param3;
    /// <summary>
    /// 定身状态持续时间(s)
    /// </summary>
    public string param4;
    /// <summary>
    /// 液化状态持续时间(s)
    /// </summary>
    public string param5;
    /// <summary>
    /// 射击力量 倍数（上限为1，力量值不超过255）
    /// </summary>
    public string param6;
    /// <summary>
    /// 突破速度 倍数（速度值不超过269）
    /// </summary>
    public string param7;
    /// <summary>
    /// 传球能力 倍数（上限为1，速度值不超过255）
    /// </summary>
    public string param8;
    /// <summary>
    /// 被攻击时跳劲值(上限为1）
    /// </summary>
    public string param9;
}
