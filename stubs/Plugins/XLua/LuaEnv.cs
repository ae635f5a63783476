// Stand-in for xLua's Lua state (XLua.LuaEnv), run by the MoonSharp interpreter (pure C#, Lua 5.2; xLua has 5.3).
// As in xLua, a Lua integer comes to C# as long and any other number as double; MoonSharp keeps only doubles,
// so a number with no fraction counts as an integer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Platforms;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        internal Script script = new Script(CoreModules.Preset_Complete);

        static LuaEnv()
        {
            // MoonSharp takes a process with UnityEngine types for a sandboxed player; xLua has Lua's whole standard library.
            Script.GlobalOptions.Platform = new StandardPlatformAccessor();
        }

        public LuaEnv()
        {
            script.Options.DebugPrint = s => UnityEngine.Debug.Log("LUA: " + s);
            Global = new LuaTable(this, script.Globals);
        }

        public LuaTable Global { get; private set; }

        /// <summary>Runs a chunk (in env's scope if given) and returns what it returns.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            // A Lua error comes out as a MoonSharp exception here, not as xLua's LuaException.
            DynValue ret = script.DoString(chunk, env == null ? null : env.table, chunkName);
            DynValue[] values = ret.Type == DataType.Tuple ? ret.Tuple : ret.Type == DataType.Void ? new DynValue[0] : new[] { ret };
            return values.Select(v => ToCs(v, typeof(object))).ToArray();
        }

        public void Dispose()
        {
            // This only drops the script, so any later call on this env throws
            // NullReferenceException. xLua's Dispose closes the Lua state.
            script = null;
        }

        internal DynValue ToLua(object value)
        {
            if (value == null)
            {
                return DynValue.Nil;
            }
            var table = value as LuaTable;
            return table != null ? DynValue.NewTable(table.table) : DynValue.FromObject(script, value);
        }

        internal object ToCs(DynValue value, Type type)
        {
            object result;
            if (!TryToCs(value, type, out result))
            {
                throw new InvalidCastException("can not assign a Lua " + value.Type.ToString().ToLowerInvariant() + " to " + type);
            }
            return result;
        }

        /// <summary>Converts as xLua's translator does; false when the Lua value does not fit the type.</summary>
        internal bool TryToCs(DynValue value, Type type, out object result)
        {
            result = null;
            if (value.Type == DataType.Tuple)
            {
                value = value.Tuple.Length == 0 ? DynValue.Nil : value.Tuple[0];
            }
            if (value.IsNil() || value.Type == DataType.Void)
            {
                if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
                {
                    result = Activator.CreateInstance(type);
                }
                return true;
            }
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (value.Type)
            {
                case DataType.Number:
                    double d = value.Number;
                    object number = Math.Floor(d) == d && d > -9.2233720368547758E18 && d < 9.2233720368547758E18 ? (object)(long)d : d;
                    if (type == typeof(object))
                    {
                        result = number;
                    }
                    else if (type.IsEnum)
                    {
                        result = Enum.ToObject(type, (long)d);
                    }
                    else if (type.IsPrimitive && type != typeof(bool) && type != typeof(char) || type == typeof(decimal))
                    {
                        result = Convert.ChangeType(number, type);
                    }
                    break;
                case DataType.String:
                    if (type == typeof(object) || type == typeof(string))
                    {
                        result = value.String;
                    }
                    else if (type == typeof(byte[]))
                    {
                        result = System.Text.Encoding.UTF8.GetBytes(value.String);
                    }
                    break;
                case DataType.Boolean:
                    if (type == typeof(object) || type == typeof(bool))
                    {
                        result = value.Boolean;
                    }
                    break;
                case DataType.Table:
                    if (type == typeof(object) || type == typeof(LuaTable))
                    {
                        result = new LuaTable(this, value.Table);
                    }
                    else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                    {
                        result = ToDictionary(value.Table, type);
                    }
                    break;
                case DataType.Function:
                    if (typeof(Delegate).IsAssignableFrom(type))
                    {
                        result = ToDelegate(value, type);
                    }
                    else if (type == typeof(object))
                    {
                        // A function asked for as object comes back as MoonSharp's Closure here,
                        // where xLua gives a LuaFunction.
                        result = value.Function;
                    }
                    break;
                default:
                    object clr = value.ToObject();
                    if (type.IsInstanceOfType(clr))
                    {
                        result = clr;
                    }
                    break;
            }
            return result != null;
        }

        /// <summary>Pairs whose key or value does not fit the dictionary's types are left out, as xLua does.</summary>
        IDictionary ToDictionary(Table table, Type type)
        {
            var dictionary = (IDictionary)Activator.CreateInstance(type);
            Type[] types = type.GetGenericArguments();
            foreach (TablePair pair in table.Pairs)
            {
                object key, value;
                if (TryToCs(pair.Key, types[0], out key) && key != null && TryToCs(pair.Value, types[1], out value))
                {
                    dictionary[key] = value;
                }
            }
            return dictionary;
        }

        /// <summary>A delegate of the asked type that calls the Lua function (the binding xLua generates for [CSharpCallLua]).</summary>
        Delegate ToDelegate(DynValue function, Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterExpression[] parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Func<Type, object[], object> call = (returnType, args) =>
            {
                DynValue ret = script.Call(function, args.Select(ToLua).ToArray());
                return returnType == typeof(void) ? null : ToCs(ret, returnType);
            };
            Expression body = Expression.Invoke(Expression.Constant(call), Expression.Constant(invoke.ReturnType, typeof(Type)),
                Expression.NewArrayInit(typeof(object), parameters.Select(p => (Expression)Expression.Convert(p, typeof(object)))));
            if (invoke.ReturnType != typeof(void))
            {
                body = Expression.Convert(body, invoke.ReturnType);
            }
            return Expression.Lambda(type, body, parameters).Compile();
        }
    }
}
