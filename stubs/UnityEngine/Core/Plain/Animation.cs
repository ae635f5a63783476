// Stand-in for the engine's animation and particle components: they keep the state they were told to play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Loop = 2, PingPong = 4, ClampForever = 8 }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];

        // An animator controller asset (Resources/<path>.controller): one clip a line, its name and length in seconds
        // ("stopping 1"); '#' starts a comment.
        internal static RuntimeAnimatorController Parse(string[] lines, string name)
        {
            var clips = new List<AnimationClip>();
            foreach (var line in lines)
            {
                string l = line.Trim();
                if (l.Length == 0 || l[0] == '#') continue;
                int space = l.LastIndexOf(' ');
                clips.Add(new AnimationClip { name = l.Substring(0, space).Trim(), length = float.Parse(l.Substring(space + 1), System.Globalization.CultureInfo.InvariantCulture) });
            }
            return new RuntimeAnimatorController { name = name, animationClips = clips.ToArray() };
        }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
        public void AddEvent(AnimationEvent evt)
        {
            var l = new List<AnimationEvent>(events) { evt };
            l.Sort((a, b) => a.time.CompareTo(b.time));
            events = l.ToArray();
        }
    }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
    }

    public struct AnimatorStateInfo
    {
        internal float m_Start, m_Speed, m_Length;
        float m_Time => (Time.time - m_Start) * m_Speed;
        public float normalizedTime => m_Length > 0 ? m_Time / m_Length : 0f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, AnimatorStateInfo> m_States = new Dictionary<int, AnimatorStateInfo>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool fireEvents { get; set; } = true;

        public static int StringToHash(string name) => name == null ? 0 : name.GetHashCode();

        public void SetFloat(string name, float value) { }
        public void SetBool(string name, bool value) { }

        public void Play(string stateName) => Play(StringToHash(stateName), -1, 0f);
        public void Play(string stateName, int layer) => Play(StringToHash(stateName), layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(stateName), layer, normalizedTime);
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
        {
            float len = 1f;
            m_States[Math.Max(0, layer)] = new AnimatorStateInfo { m_Length = len, m_Speed = speed, m_Start = Time.time - Math.Max(0f, normalizedTime) * len };
        }
        public void CrossFade(string stateName, float duration, int layer) => Play(stateName, layer);
        public void CrossFade(string stateName, float duration, int layer, float normalizedTime) => Play(stateName, layer, normalizedTime);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            m_States.TryGetValue(layerIndex, out var s) ? s : default;

        public void Update(float deltaTime)
        {
            foreach (var k in new List<int>(m_States.Keys))
            {
                var s = m_States[k];
                s.m_Start -= deltaTime;
                m_States[k] = s;
            }
        }
    }
}
