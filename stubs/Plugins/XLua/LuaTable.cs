// Stand-in for xLua's handle on a Lua table (XLua.LuaTable), over a MoonSharp table.
using System;
using MoonSharp.Interpreter;

namespace XLua
{
    public class LuaTable
    {
        readonly LuaEnv env;
        internal readonly Table table;

        internal LuaTable(LuaEnv env, Table table)
        {
            this.env = env;
            this.table = table;
        }

        public int Length
        {
            get { return table.Length; }
        }

        public T Get<T>(string key)
        {
            return (T)env.ToCs(table.Get(key), typeof(T));
        }

        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            value = (TValue)env.ToCs(table.Get(env.ToLua(key)), typeof(TValue));
        }

        /// <summary>Visits the pairs whose key and value fit TKey and TValue.</summary>
        public void ForEach<TKey, TValue>(Action<TKey, TValue> action)
        {
            foreach (TablePair pair in table.Pairs)
            {
                object key, value;
                if (env.TryToCs(pair.Key, typeof(TKey), out key) && key != null && env.TryToCs(pair.Value, typeof(TValue), out value))
                {
                    action((TKey)key, (TValue)value);
                }
            }
        }
    }
}
