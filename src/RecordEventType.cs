/// <summary>
/// Event kinds numbered 0 to 30 with no gaps. GuidRound1 to GuidRound8 take the values 4 to 11,
/// while GuideRound1Over to GuideRound7Over take 15 to 21, so the two series do not line up by
/// number.
/// </summary>
public enum RecordEventType
{
	GameTutorialOver = 0,
	RegisterOver = 1,
	EquipmentTutorialOver = 2,
	BeforeResgister = 3,
	GuidRound1 = 4,
	GuidRound2 = 5,
	GuidRound3 = 6,
	GuidRound4 = 7,
	GuidRound5 = 8,
	GuidRound6 = 9,
	GuidRound7 = 10,
	GuidRound8 = 11,
	LeagueGuid = 12,
	FirstMatch = 13,
	SkillCartasGuid = 14,
	GuideRound1Over = 15,
	GuideRound2Over = 16,
	GuideRound3Over = 17,
	GuideRound4Over = 18,
	GuideRound5Over = 19,
	GuideRound6Over = 20,
	GuideRound7Over = 21,
	SecondMatchGuid = 22,
	SecondMatchOpen = 23,
	SecondLetterGet = 24,
	BoxOpenGuid = 25,
	EquippedFootballGuid = 26,
	ChallengeTasksguid = 27,
	ChallengeTasksguidOver = 28,
	TurnTableOpen = 29,
	ThirdMatchOpen = 30
}
