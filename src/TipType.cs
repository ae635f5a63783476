/// <summary>
/// Tip actions numbered 0 to 2; Refresh is 2 here but 1 in TipType1.
/// </summary>
public enum TipType
{
	GoBuyGem = 0,
	GoBuyCoin = 1,
	Refresh = 2
}
