/// <summary>
/// Outcome of adding a skill, where failure is zero and therefore the default value.
/// </summary>
public enum SkillOperate
{
	AddSkillFailed = 0,
	AddSkillSuccessed = 1
}
