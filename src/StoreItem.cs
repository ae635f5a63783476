/// <summary>
/// Store item kinds numbered 0 to 6, with ACTIVITY as the default value.
/// </summary>
public enum StoreItem
{
	ACTIVITY = 0,
	DAILYSTORE = 1,
	CHEST = 2,
	BALL = 3,
	GLOVES = 4,
	GEM = 5,
	GOLD = 6
}
