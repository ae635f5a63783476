// Stand-in engine internals: activation, messages by name, destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (s_Cache.TryGetValue(key, out var m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(All | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == args && !mi.ContainsGenericParameters) { m = mi; break; }
            return s_Cache[key] = m;
        }

        // calls a parameterless message; an IEnumerator result runs as a coroutine
        internal static bool Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m == null) return false;
            object r = Invoke(mb, m, args);
            // Any message whose method returns an IEnumerator is started as a coroutine here,
            // Awake and OnEnable included, whereas Unity does not run Awake or OnEnable as
            // coroutines.
            if (r is IEnumerator e && Object.IsAlive(mb)) mb.StartCoroutine(e);
            return true;
        }

        internal static bool SendWithArg(MonoBehaviour mb, string name, object value)
        {
            object r = CallWithArg(mb, name, value, out bool found);
            if (r is IEnumerator e && Object.IsAlive(mb)) mb.StartCoroutine(e);
            return found;
        }

        internal static object CallWithArg(MonoBehaviour mb, string name, object value, out bool found)
        {
            MethodInfo m = value != null ? Find(mb.GetType(), name, 1) : null;
            if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) m = null;
            object[] args = m != null ? new[] { value } : new object[0];
            if (m == null) m = Find(mb.GetType(), name, 0);
            if (m == null && value == null)
            {
                m = Find(mb.GetType(), name, 1);
                if (m != null) args = new object[] { null };
            }
            found = m != null;
            return m == null ? null : Invoke(mb, m, args);
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, mb); }
            return null;
        }
    }

    internal static class Lifecycle
    {
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Object> s_Pending = new List<Object>();
        static readonly List<KeyValuePair<Object, float>> s_Delayed = new List<KeyValuePair<Object, float>>();

        // the GameObject's hierarchy has become active: Awake and OnEnable for each behaviour
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy || go.m_Destroyed) return;
            foreach (var c in go.m_Components.ToArray())
                if (c is Behaviour b && !b.m_Destroyed) Activate(b);
            foreach (var ch in go.transform.m_Children.ToArray())
                if (ch.gameObject.m_ActiveSelf) Activate(ch.gameObject);
        }

        internal static void Activate(Behaviour b)
        {
            GameObject go = b.m_GameObject;
            if (go == null || go.m_IsAsset || !go.activeInHierarchy || b.m_Destroyed) return;
            var mb = b as MonoBehaviour;
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                if (b is Animator an) Animator.s_Live.Add(an);
                if (mb != null)
                {
                    s_Behaviours.Add(mb);
                    Messages.Send(mb, "Awake");
                }
            }
            if (b.m_Enabled && !b.m_Running && !b.m_Destroyed && go.activeInHierarchy)
            {
                b.m_Running = true;
                if (mb != null) Messages.Send(mb, "OnEnable");
            }
        }

        internal static void DisableOne(Behaviour b)
        {
            if (!b.m_Running) return;
            b.m_Running = false;
            if (b is MonoBehaviour mb) Messages.Send(mb, "OnDisable");
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray())
                if (c is Behaviour b)
                {
                    DisableOne(b);
                    if (b is MonoBehaviour mb) mb.StopAllCoroutines();
                }
            foreach (var ch in go.transform.m_Children.ToArray())
                if (!ch.gameObject.activeInHierarchy) Deactivate(ch.gameObject);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t <= 0f) { if (!s_Pending.Contains(obj)) s_Pending.Add(obj); }
            else s_Delayed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void ProcessDestroys()
        {
            foreach (var kv in s_Delayed.ToArray())
                if (kv.Value <= Time.time) { s_Delayed.Remove(kv); ScheduleDestroy(kv.Key, 0f); }
            while (s_Pending.Count > 0)
            {
                var o = s_Pending[0];
                s_Pending.RemoveAt(0);
                if (Object.IsAlive(o)) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                var all = new List<Transform>(go.transform.SelfAndDescendants());
                foreach (var t in all)
                    foreach (var c in t.gameObject.m_Components.ToArray())
                        if (c is Behaviour b) DisableOne(b);
                foreach (var t in all)
                    foreach (var c in t.gameObject.m_Components.ToArray())
                        EndBehaviour(c);
                Transform tr = go.transform;
                if (tr.m_Parent != null) tr.m_Parent.m_Children.Remove(tr);
                foreach (var t in all)
                {
                    foreach (var c in t.gameObject.m_Components) c.OnDestroyNow();
                    t.gameObject.OnDestroyNow();
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
                if (c is Behaviour b) DisableOne(b);
                EndBehaviour(c);
                c.m_GameObject?.RemoveComponent(c);
                c.OnDestroyNow();
            }
            else obj.OnDestroyNow();
        }

        static void EndBehaviour(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.m_Destroyed) return;
            mb.StopAllCoroutines();
            if (mb.m_Awoken) Messages.Send(mb, "OnDestroy");
            s_Behaviours.Remove(mb);
        }

        internal static void Clear()
        {
            s_Pending.Clear();
            s_Delayed.Clear();
            foreach (var go in GameObject.s_All.ToArray())
                if (!go.m_Destroyed && go.transform.m_Parent == null) DestroyNow(go);
            GameObject.s_All.Clear();
            s_Behaviours.Clear();
            Animator.s_Live.Clear();
        }
    }
}
