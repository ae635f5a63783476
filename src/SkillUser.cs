/// <summary>
/// The user is either MyPlayer at 0, which is the default, or OppPlayer at 1.
/// </summary>
public enum SkillUser
{
	MyPlayer = 0,
	OppPlayer = 1
}
