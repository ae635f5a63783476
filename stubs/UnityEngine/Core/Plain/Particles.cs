// Stand-in for UnityEngine.ParticleSystem: keeps its settings and whether it plays; no particles are simulated.
using System;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior { StopEmitting = 1 }

    public struct MinMaxCurve
    {
        public float constant;
        public MinMaxCurve(float constant) { this.constant = constant; }
        public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
    }

    public sealed class ParticleSystem : Component
    {
        internal float m_Duration = 5f, m_StartTime, m_SimSpeed = 1f, m_StartSpeed = 5f, m_StartSize = 1f, m_StartLifetime = 5f;
        internal bool m_Loop = true, m_Playing, m_Paused, m_PlayOnAwake = true;
        internal bool m_Rot3D;
        internal Vector3 m_Rot;

        public struct MainModule
        {
            readonly ParticleSystem m_Ps;
            internal MainModule(ParticleSystem ps) { m_Ps = ps; }
            public bool loop { get => m_Ps.m_Loop; set => m_Ps.m_Loop = value; }
            public bool playOnAwake { get => m_Ps.m_PlayOnAwake; set => m_Ps.m_PlayOnAwake = value; }
            public bool startRotation3D { get => m_Ps.m_Rot3D; set => m_Ps.m_Rot3D = value; }
            public MinMaxCurve startRotationX { get => m_Ps.m_Rot.x; set => m_Ps.m_Rot.x = value.constant; }
            public MinMaxCurve startRotationY { get => m_Ps.m_Rot.y; set => m_Ps.m_Rot.y = value.constant; }
            public MinMaxCurve startRotationZ { get => m_Ps.m_Rot.z; set => m_Ps.m_Rot.z = value.constant; }
        }

        public MainModule main => new MainModule(this);

        [Obsolete] public float startSpeed { get => m_StartSpeed; set => m_StartSpeed = value; }
        [Obsolete] public float startSize { get => m_StartSize; set => m_StartSize = value; }
        [Obsolete] public float startRotation { get => m_Rot.z; set => m_Rot.z = value; }

        public float time
        {
            get => m_Playing ? Math.Min((Time.time - m_StartTime) * m_SimSpeed, m_Loop ? float.MaxValue : m_Duration) % (m_Loop ? m_Duration : float.MaxValue) : 0f;
            set => m_StartTime = Time.time - value / (m_SimSpeed == 0f ? 1f : m_SimSpeed);
        }
        public bool isPlaying => m_Playing && !m_Paused && (m_Loop || (Time.time - m_StartTime) * m_SimSpeed < m_Duration + m_StartLifetime);

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            if (!m_Playing || m_Paused) { if (!m_Paused) m_StartTime = Time.time; m_Playing = true; m_Paused = false; }
            if (withChildren) foreach (var c in Children()) c.Play(false);
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            m_Playing = m_Paused = false;
            if (withChildren) foreach (var c in Children()) c.Stop(false);
        }
        public void Pause(bool withChildren)
        {
            if (m_Playing) m_Paused = true;
            if (withChildren) foreach (var c in Children()) c.Pause(false);
        }
        /// <summary>
        /// This stub ignores withChildren and restart: the time is always set back to t and child
        /// systems are left as they are. Unity also simulates the children, and with restart false
        /// it advances from the current time.
        /// </summary>
        public void Simulate(float t, bool withChildren = true, bool restart = true)
        {
            m_Playing = m_Paused = true;
            m_StartTime = Time.time - t;
        }

        ParticleSystem[] Children()
        {
            var all = GetComponentsInChildren<ParticleSystem>(true);
            return Array.FindAll(all, p => p != this);
        }
    }
}
