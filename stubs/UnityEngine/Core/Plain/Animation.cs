// Stand-in for the engine's animation and particle components: they keep parameters and the state they were told to play.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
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
        public float floatParameter;
        public int intParameter;
        public string stringParameter;
    }

    public struct AnimatorStateInfo
    {
        internal int m_Hash;
        internal float m_Start, m_Speed, m_Length;
        float m_Time => (Time.time - m_Start) * m_Speed;
        public bool IsName(string name) => Animator.StringToHash(name) == m_Hash;
        public int shortNameHash => m_Hash;
        public int fullPathHash => m_Hash;
        public float normalizedTime => m_Length > 0 ? m_Time / m_Length : 0f;
        public float length => m_Length;
        public bool loop => false;
    }

    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        readonly Dictionary<int, AnimatorStateInfo> m_States = new Dictionary<int, AnimatorStateInfo>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool fireEvents { get; set; } = true;
        public int layerCount => 1;

        public static int StringToHash(string name) => name == null ? 0 : name.GetHashCode();

        T Get<T>(int id) => m_Params.TryGetValue(id, out var v) && v is T t ? t : default;
        public void SetFloat(string name, float value) => m_Params[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => m_Params[id] = value;
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        public float GetFloat(int id) => Get<float>(id);
        public void SetInteger(string name, int value) => m_Params[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => m_Params[id] = value;
        public int GetInteger(string name) => Get<int>(StringToHash(name));
        public int GetInteger(int id) => Get<int>(id);
        public void SetBool(string name, bool value) => m_Params[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => m_Params[id] = value;
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public bool GetBool(int id) => Get<bool>(id);
        public void SetTrigger(string name) => m_Params[StringToHash(name)] = true;
        public void SetTrigger(int id) => m_Params[id] = true;
        public void ResetTrigger(string name) => m_Params.Remove(StringToHash(name));
        public void ResetTrigger(int id) => m_Params.Remove(id);

        public void Play(string stateName) => Play(StringToHash(stateName), -1, 0f);
        public void Play(string stateName, int layer) => Play(StringToHash(stateName), layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(stateName), layer, normalizedTime);
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
        {
            float len = 1f;
            m_States[Math.Max(0, layer)] = new AnimatorStateInfo { m_Hash = stateNameHash, m_Length = len, m_Speed = speed, m_Start = Time.time - Math.Max(0f, normalizedTime) * len };
        }
        public void CrossFade(string stateName, float duration) => Play(stateName);
        public void CrossFade(string stateName, float duration, int layer) => Play(stateName, layer);
        public void CrossFade(string stateName, float duration, int layer, float normalizedTime) => Play(stateName, layer, normalizedTime);
        public void CrossFadeInFixedTime(string stateName, float duration) => Play(stateName);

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

        public void Rebind() { m_States.Clear(); }
    }

    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip) { this.clip = clip; name = clip.name; }
        public AnimationClip clip { get; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        internal float m_Start;
        public float time { get => (Time.time - m_Start) * speed; set => m_Start = Time.time - value / (speed == 0f ? 1f : speed); }
        public float length => clip.length;
        public float normalizedTime { get => length > 0 ? time / length : 0f; set => time = value * length; }
        public bool enabled { get; set; }
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        string m_Playing;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying => IsPlaying(m_Playing);

        public AnimationState this[string name] => m_States.Find(s => s.name == name);

        public void AddClip(AnimationClip c, string newName)
        {
            RemoveClip(newName);
            m_States.Add(new AnimationState(c) { name = newName });
        }
        public void RemoveClip(string clipName) => m_States.RemoveAll(s => s.name == clipName);
        public AnimationClip GetClip(string name) => this[name]?.clip;
        public int GetClipCount() => m_States.Count;

        public bool Play() => Play(clip != null ? clip.name : null);
        public bool Play(string animation)
        {
            if (animation == null) return false;
            if (this[animation] == null && clip != null && clip.name == animation) AddClip(clip, animation);
            var s = this[animation];
            if (s == null) return false;
            foreach (var o in m_States) o.enabled = false;
            s.enabled = true;
            s.time = 0f;
            m_Playing = animation;
            return true;
        }
        public bool Play(PlayMode mode) => Play();
        public bool Play(string animation, PlayMode mode) => Play(animation);
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public AnimationState PlayQueued(string animation) { Play(animation); return this[animation]; }
        public bool IsPlaying(string name)
        {
            var s = name != null && name == m_Playing ? this[name] : null;
            WrapMode w = s == null ? WrapMode.Once : s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode != WrapMode.Default ? wrapMode : s.clip.wrapMode;
            return s != null && (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || s.time < s.length);
        }
        public void Stop() { m_Playing = null; foreach (var s in m_States) s.enabled = false; }
        public void Stop(string name) { if (m_Playing == name) Stop(); }
        public void Rewind() { foreach (var s in m_States) s.time = 0f; }
        public void Rewind(string name) { var s = this[name]; if (s != null) s.time = 0f; }
        public void Sample() { }

        public IEnumerator GetEnumerator() => m_States.GetEnumerator();
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
}
