/// <summary>
/// Skills named by what they do, as the tutorials grant them; values are skill ids.
/// </summary>
public enum SkillFuncy
{
    SpeedUpSkill = SkillName.FastMove,
}
