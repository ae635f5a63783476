/*
 * Bit-flag enum: Default is 0 with no bits set, PackAsTable is 1.
 */
using System;

namespace XLua
{
    [Flags]
    public enum OptimizeFlag
    {
        Default = 0,
        PackAsTable = 1
    }
}
