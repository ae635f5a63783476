// Stand-in for the engine's coroutine scheduler and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal string m_MethodName;
        internal object m_Wait;
        internal float m_Due;
        internal int m_YieldFrame;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator root)
        {
            m_Owner = owner;
            m_Root = root;
            m_Stack.Push(root);
        }

        internal void Stop()
        {
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
            Scheduler.s_Running.Remove(this);
        }
    }

    internal static class Scheduler
    {
        internal static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static void Start(Coroutine co)
        {
            s_Running.Add(co);
            Step(co);
        }

        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, co.m_Owner); co.Stop(); return; }
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { co.Stop(); return; }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator nested)
                {
                    co.m_Stack.Push(nested);
                    // A custom yield instruction's keepWaiting is first asked on a later frame, after Update.
                    if (!(nested is CustomYieldInstruction)) continue;
                    cur = null;
                }
                co.m_Wait = cur;
                co.m_YieldFrame = Time.frameCount;
                if (cur is WaitForSeconds w) co.m_Due = Time.time + w.m_Seconds;
                return;
            }
        }

        static bool Ready(Coroutine co, int phase)
        {
            object w = co.m_Wait;
            switch (phase)
            {
                case 0: return w is WaitForFixedUpdate && co.m_YieldFrame < Time.frameCount;
                // Resumes right after LateUpdate in the same frame, since this stub renders
                // nothing; Unity resumes end-of-frame waits after the frame's rendering.
                case 2: return w is WaitForEndOfFrame;
            }
            if (w is WaitForFixedUpdate || w is WaitForEndOfFrame) return false;
            if (co.m_YieldFrame >= Time.frameCount) return false;
            if (w is WaitForSeconds) return Time.time >= co.m_Due;
            if (w is Coroutine c) return c.m_Done;
            if (w is AsyncOperation op) return op.isDone;
            return true;
        }

        // phase 0: after FixedUpdate, 1: after Update, 2: end of frame
        internal static void Run(int phase)
        {
            foreach (var co in s_Running.ToArray())
            {
                if (co.m_Done) continue;
                MonoBehaviour mb = co.m_Owner;
                if (!Object.IsAlive(mb) || !mb.gameObject.activeInHierarchy) { co.Stop(); continue; }
                if (Ready(co, phase)) Step(co);
            }
        }

        internal static void Clear()
        {
            s_Running.Clear();
        }
    }
}
