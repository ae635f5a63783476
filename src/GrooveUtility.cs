/// <summary>
/// Groove (skill slot) constants shared by the skill views.
/// </summary>
public static class GrooveUtility
{
    /// <summary>
    /// The position SkillManager.OnGroove returns for a skill that sits in no groove.
    /// </summary>
    public const uint _invalidGroovePos = SkillManager.grooveNoSkill;
}
