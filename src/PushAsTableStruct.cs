/*
 * xLua's GCOptimize attribute with PackAsTable marks this two-int struct to be passed to Lua as a
 * table holding x and y.
 */
using XLua;

[GCOptimize(OptimizeFlag.PackAsTable)]
public struct PushAsTableStruct
{
	public int x;
	public int y;
}
