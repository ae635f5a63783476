namespace XLua.LuaDLL
{
	using System;
    using System.Security;
    #if UNITY_2017_4_OR_NEWER
    using UnityEngine.Scripting;
    #endif
    public delegate int lua_CSFunction(System.IntPtr L);
}
