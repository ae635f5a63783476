/*
 * Lua binding test types: a base class with a shared static field and an instance property, a
 * class whose overloads differ in access, and extension methods over the base and a derived class.
 * Every method logs its argument or value through Unity's Debug.Log. Each type carries XLua's
 * LuaCallCSharp attribute with GenFlag.No.
 */
using System;
using UnityEngine;
using XLua;

namespace Tutorial
{
    // 基类
    [LuaCallCSharp(XLua.GenFlag.No)]
    public class BaseClass 
    {
        public static void BSFunc()
        {
            Debug.Log("Derived Static Func, BSF = " + BSF);
        }
        public void BMFunc()
        {
            Debug.Log("Derived Member Func, BMF = " + BMF);
        }

        /// <summary>
        /// Static, so a single value starting at 1 is shared by all instances and read by BSFunc.
        /// BMF, by contrast, is per instance and starts at 0.
        /// </summary>
        public static int BSF = 1;
        public int BMF { get; set; }
    }
    [LuaCallCSharp(XLua.GenFlag.No)]
    public class PrivateOverrideClass
    {
        public void TestFunc(int i)
        {
            Debug.Log("TestFunc(int i), i = " + i);
        }

        public void TestFunc(string i)
        {
            Debug.Log("TestFunc(string i), i = " + i);
        }

        /// <summary>
        /// Private, so code outside the class sees only the int and string overloads of TestFunc.
        /// </summary>
        void TestFunc(double i)
        {
            Debug.Log("TestFunc(double i), i = " + i);
        }

        public void TestFunc3(int i)
        {
            Debug.Log("TestFunc(int i), i = " + i);
        }

        public void TestFunc2(string i)
        {
            Debug.Log("TestFunc(string i), i = " + i);
        }

        void TestFunc2(double i)
        {
            Debug.Log("TestFunc(double i), i = " + i);
        }
    }
    [LuaCallCSharp(XLua.GenFlag.No)]
    public static class DerivedClassExtensions
    {
        public static int GetSomeData(this DerivedClass obj)
        {
            Debug.Log("GetSomeData ret = " + obj.DMF);

            return obj.DMF;
        }

        public static int GetSomeBaseData(this BaseClass obj)
        {
            Debug.Log("GetSomeBaseData ret = " + obj.BMF);

            return obj.BMF;
        }
        // 泛型方法
        public static void GenericMethodOfString(this DerivedClass obj)
        {
            obj.GenericMethod<string>();
        }
    }
}
