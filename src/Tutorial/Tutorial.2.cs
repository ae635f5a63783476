/*
 * Declares ICalc and TestEnum, marked so XLua exposes them to Lua, plus an unmarked Param1 struct.
 */
namespace Tutorial {
    [XLua.LuaCallCSharp]
    public interface ICalc{
        int add(int a, int b);
    }
    
    [XLua.LuaCallCSharp]
    public enum TestEnum {
        E1,
        E2
    }
    

    public struct Param1 {
        public int x;
        public string y;
    }
}
