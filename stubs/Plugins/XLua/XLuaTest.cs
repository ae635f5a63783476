// Stand-in for the value type of xLua's examples (XLuaTest.MyStruct) that src/XLuaTest/Test.cs names.
namespace XLuaTest
{
    public struct MyStruct
    {
    }
}
