/*
 * Declares types marked for XLua to bind Lua functions or tables to from C#: delegates taking and
 * returning a struct, int, decimal, enum or Vector3, plus an Array-exchanging interface and an
 * Array delegate; MyEnum is exposed to Lua.
 */
using System;

namespace XLuaTest
{
    [XLua.CSharpCallLua]
    public delegate MyStruct CustomValueTypeParam(MyStruct p);
    [XLua.CSharpCallLua]
    public delegate int IntParam(int p);
    [XLua.CSharpCallLua]
    public delegate decimal DecimalParam(decimal p);
    [XLua.CSharpCallLua]
    public delegate MyEnum EnumParam(MyEnum p);
    [XLua.CSharpCallLua]
    public delegate UnityEngine.Vector3 Vector3Param(UnityEngine.Vector3 p);

    [XLua.CSharpCallLua]
    public interface IExchanger
    {
        void exchange(Array arr);
    }

    [XLua.CSharpCallLua]
    public delegate void ArrayAccess(Array arr);

    [XLua.LuaCallCSharp]
    public enum MyEnum 
    {
        E1,
        E2
    }

    /// <summary>
    /// GCOptimize asks XLua to pass this struct to and from Lua without GC allocation; its only
    /// field is one byte.
    /// </summary>
    [XLua.GCOptimize]
    [XLua.LuaCallCSharp]
    public struct Pedding
    {
        public byte c;
    }
}
