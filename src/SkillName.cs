/// <summary>
/// The numbers are sparse, from 1 to 35, with no zero, so default(SkillName) names no skill.
/// </summary>
public enum SkillName
{
	PowerBall = 1,
	PlayerWall = 2,
	BannaBall = 3,
	Tomato = 4,
	EnergyBar = 5,
	EnergyDrink = 6,
	Streaker = 14,
	Smoke = 16,
	ShrinkGoal = 20,
	BigMan = 23,
	IgnoreWindBall = 27,
	BreakShoe = 29,
	FastMove = 32,
	ToughSkill = 33,
	PracticedSkill = 34,
	KarateBoardSkill = 35
}
