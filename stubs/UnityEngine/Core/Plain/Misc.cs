// Stand-in for the engine's Java bridge, ScriptableObject, Cloth and the small engine namespaces the scripts import.
using System;

namespace UnityEngine
{
    // no Java here: a call reaches the stand-in class JavaPlugins.<the Java class's simple
    // name> if one is loaded (a native plugin's side), else does nothing and answers a blank object or the default value
    public class AndroidJavaObject : IDisposable
    {
        readonly object m_Native;

        public AndroidJavaObject(string className, params object[] args)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType("JavaPlugins." + className.Substring(className.LastIndexOf('.') + 1));
                if (t != null) { m_Native = Activator.CreateInstance(t, args); break; }
            }
        }

        static T Value<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
            return default;
        }

        public T Get<T>(string fieldName) => Value<T>(fieldName);
        public T GetStatic<T>(string fieldName) => Value<T>(fieldName);
        public void Call(string methodName, params object[] args) => m_Native?.GetType().GetMethod(methodName)?.Invoke(m_Native, args);
        public T Call<T>(string methodName, params object[] args) => Value<T>(methodName);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class Cloth : Component
    {
        public bool enabled { get; set; } = true;
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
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
