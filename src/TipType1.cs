/// <summary>
/// Here Refresh is 1 rather than TipType's 2, so casting this Refresh to TipType by its number
/// yields GoBuyCoin.
/// </summary>
public enum TipType1
{
	GoBuyGem = 0,
	Refresh = 1
}
