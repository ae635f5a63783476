// Stand-in for the engine's Java bridge, ScriptableObject, Cloth and the small engine namespaces the scripts import.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // no Java here: fields keep what the code sets; a call reaches the stand-in class JavaPlugins.<the Java class's simple
    // name> if one is loaded (a native plugin's side), else does nothing and answers a blank object or the default value
    public class AndroidJavaObject : IDisposable
    {
        static readonly Dictionary<string, Dictionary<string, object>> s_Static = new Dictionary<string, Dictionary<string, object>>();
        readonly Dictionary<string, object> m_Fields = new Dictionary<string, object>();
        readonly string m_Class;

        readonly object m_Native;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_Class = className;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType("JavaPlugins." + className.Substring(className.LastIndexOf('.') + 1));
                if (t != null) { m_Native = Activator.CreateInstance(t, args); break; }
            }
        }

        static T Value<T>(Dictionary<string, object> d, string name)
        {
            if (d.TryGetValue(name, out var v) && v is T t) return t;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
            return default;
        }
        Dictionary<string, object> Statics => s_Static.TryGetValue(m_Class, out var d) ? d : s_Static[m_Class] = new Dictionary<string, object>();

        public T Get<T>(string fieldName) => Value<T>(m_Fields, fieldName);
        public void Set<T>(string fieldName, T val) => m_Fields[fieldName] = val;
        public T GetStatic<T>(string fieldName) => Value<T>(Statics, fieldName);
        public void SetStatic<T>(string fieldName, T val) => Statics[fieldName] = val;
        public void Call(string methodName, params object[] args) => m_Native?.GetType().GetMethod(methodName)?.Invoke(m_Native, args);
        public T Call<T>(string methodName, params object[] args) => Value<T>(new Dictionary<string, object>(), methodName);
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => Value<T>(new Dictionary<string, object>(), methodName);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            o.name = "";
            return o;
        }
    }

    public sealed class Cloth : Component
    {
        public bool enabled { get; set; } = true;
        public Vector3 externalAcceleration { get; set; }
        public Vector3 randomAcceleration { get; set; }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public UnityWebRequest(string url) { this.url = url; }
        public string url { get; set; }
        public void Dispose() { }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour { }
}

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class PreserveAttribute : Attribute { }
}
