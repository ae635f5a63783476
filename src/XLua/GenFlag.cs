/*
 * Defines GenFlag; the Obsolete attribute makes any use of GCOptimize raise a build warning.
 */
using System;

namespace XLua
{
    public enum GenFlag
    {
        No = 0,
        [Obsolete("use GCOptimizeAttribute instead")]
        GCOptimize = 1
    }
}
