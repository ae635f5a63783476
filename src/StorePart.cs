/// <summary>
/// Store sections numbered 1 to 11, so the zero default names no section; note that ActivityStore
/// is 11 while StoreItem.ACTIVITY is 0.
/// </summary>
public enum StorePart
{
	DailyStore = 1,
	TreasureBox = 2,
	BallStore = 3,
	GlovesStore = 4,
	GemStore = 5,
	GoldStore = 6,
	ChestStore = 7,
	ItemStore = 8,
	GemAndCoinStore = 9,
	DiscountStore = 10,
	ActivityStore = 11
}
