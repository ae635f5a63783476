// Stand-in for the engine's animation and particle components: they keep the state they were told to play; an animator
// sends its clips' events as it advances (each frame while enabled, or as the code updates it).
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
            AnimationClip clip = null;
            foreach (var c in runtimeAnimatorController?.animationClips ?? new AnimationClip[0])
                if (StringToHash(c.name) == stateNameHash) clip = c;
            m_Clips[Math.Max(0, layer)] = clip;
            m_Played[Math.Max(0, layer)] = Math.Max(0f, normalizedTime) * (clip != null ? clip.length : len);
        }
        public void CrossFade(string stateName, float duration, int layer) => Play(stateName, layer);
        public void CrossFade(string stateName, float duration, int layer, float normalizedTime) => Play(stateName, layer, normalizedTime);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            m_States.TryGetValue(layerIndex, out var s) ? s : default;

        // The clip of each layer's state and how far Update has played it, for the clip's events.
        readonly Dictionary<int, AnimationClip> m_Clips = new Dictionary<int, AnimationClip>();
        readonly Dictionary<int, float> m_Played = new Dictionary<int, float>();

        // The engine's animation pass after Update: every enabled animator of an active object advances by the frame's
        // time (an animator that the code disables is left to the code's own Update calls).
        internal static readonly List<Animator> s_Live = new List<Animator>();
        internal static void AdvanceEnabled(float deltaTime)
        {
            s_Live.RemoveAll(a => a.m_Destroyed);
            foreach (var a in s_Live.ToArray())
                if (a.m_Running && !a.m_Destroyed) a.Update(deltaTime);
        }

        // Advances the states; as the engine does, the events of a state's clip that the time passes are sent to the
        // animator's object (functionName with intParameter), once, as the clip plays through (an event at 0 as it starts).
        public void Update(float deltaTime)
        {
            var fire = new List<AnimationEvent>();
            foreach (var k in new List<int>(m_States.Keys))
            {
                var s = m_States[k];
                s.m_Start -= deltaTime;
                m_States[k] = s;
                if (!m_Clips.TryGetValue(k, out var clip) || clip == null || deltaTime <= 0f) continue;
                float t0 = m_Played[k], t1 = t0 + deltaTime * speed;
                m_Played[k] = t1;
                if (fireEvents)
                    foreach (var e in clip.events)
                        if (e.time > t0 && e.time <= t1 || e.time == 0f && t0 == 0f) fire.Add(e);
            }
            foreach (var e in fire)
                gameObject.SendMessage(e.functionName, e.intParameter, SendMessageOptions.DontRequireReceiver);
        }
    }
}
