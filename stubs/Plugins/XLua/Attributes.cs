// Stand-in for xLua's code generation attributes (XLua.CSharpCallLua, LuaCallCSharp, GCOptimize): here Lua is bound by reflection, so they only mark.
using System;

namespace XLua
{
    public class CSharpCallLuaAttribute : Attribute
    {
    }

    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No)
        {
        }
    }

    public class GCOptimizeAttribute : Attribute
    {
        public GCOptimizeAttribute(OptimizeFlag flag = OptimizeFlag.Default)
        {
        }
    }
}
