// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    [Serializable]
    public abstract class UnityEventBase
    {
        // Runtime listeners are not serialized, so Instantiate does not copy them (as in the engine).
        [NonSerialized] List<Delegate> m_Calls;
        // Persistent calls, as the inspector sets them (a prefab's '.Button.onClick = path Type.Method'): serialized, so
        // Instantiate gives the copy's event the copy's objects. They run before the runtime listeners.
        List<Object> m_PersistentTargets;
        List<string> m_PersistentMethods;

        internal void AddPersistentCall(Object target, string method)
        {
            if (m_PersistentTargets == null) { m_PersistentTargets = new List<Object>(); m_PersistentMethods = new List<string>(); }
            m_PersistentTargets.Add(target);
            m_PersistentMethods.Add(method);
        }

        protected void InvokePersistentCalls()
        {
            for (int i = 0; m_PersistentTargets != null && i < m_PersistentTargets.Count; i++)
                if (m_PersistentTargets[i] != null)
                    m_PersistentTargets[i].GetType().GetMethod(m_PersistentMethods[i], Type.EmptyTypes).Invoke(m_PersistentTargets[i], null);
        }

        protected void AddCall(Delegate call)
        {
            if (m_Calls == null) m_Calls = new List<Delegate>();
            m_Calls.Add(call);
        }

        protected void RemoveCall(Delegate call)
        {
            m_Calls?.RemoveAll(d => d.Equals(call));
        }

        public void RemoveAllListeners()
        {
            m_Calls?.Clear();
        }

        // Listeners run in the order added, over a copy: ones added or removed meanwhile count from the next Invoke.
        protected Delegate[] Calls()
        {
            return m_Calls == null ? new Delegate[0] : m_Calls.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }
        public void Invoke()
        {
            InvokePersistentCalls();
            foreach (var c in Calls()) ((UnityAction)c)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void Invoke(T0 arg0)
        {
            foreach (var c in Calls()) ((UnityAction<T0>)c)(arg0);
        }
    }
}
