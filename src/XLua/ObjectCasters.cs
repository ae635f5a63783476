using System;
#if UNITY_2017_4_OR_NEWER 
using UnityEngine.Scripting;
#endif

namespace XLua
{
    public delegate object ObjectCast(IntPtr L, int idx, object target);

    public delegate bool ObjectCheck(IntPtr L, int idx);
}
