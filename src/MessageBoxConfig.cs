/*
 * Registers Action, Action<bool> and UnityAction with XLua's CSharpCallLua list, so Lua functions
 * can be passed to C# as these delegate types.
 */
using System.Collections.Generic;
using XLua;
using System;
using UnityEngine.Events;

public static class MessageBoxConfig
{
    [CSharpCallLua]
    public static List<System.Type> CSharpCallLua = new List<System.Type>()
    {
        typeof(Action),
        typeof(Action<bool>),
        typeof(UnityAction)
    };
}
