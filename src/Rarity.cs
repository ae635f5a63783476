/// <summary>
/// The values do not follow the declared order: COMMON is 10, above RARE at 8 and EPIC at 7, so
/// numeric comparison and sorting follow the numbers, and zero names no member.
/// </summary>
public enum Rarity
{
	BASIC = 1,
	COMMON = 10,
	RARE = 8,
	EPIC = 7
}
