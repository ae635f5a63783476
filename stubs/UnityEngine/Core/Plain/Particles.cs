// Stand-in for UnityEngine.ParticleSystem: keeps its settings and whether it plays; no particles are simulated.
using System;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    public struct MinMaxCurve
    {
        public float constant;
        public MinMaxCurve(float constant) { this.constant = constant; }
        public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
    }

    public struct MinMaxGradient
    {
        public Color color;
        public MinMaxGradient(Color color) { this.color = color; }
        public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
    }

    public sealed class ParticleSystem : Component
    {
        internal float m_Duration = 5f, m_StartTime, m_SimSpeed = 1f, m_StartSpeed = 5f, m_StartSize = 1f, m_StartLifetime = 5f;
        internal bool m_Loop = true, m_Playing, m_Paused, m_PlayOnAwake = true, m_Emission = true;
        internal MinMaxGradient m_StartColor = Color.white;
        internal ParticleSystemSimulationSpace m_Space;
        internal bool m_Rot3D;
        internal Vector3 m_Rot;

        public struct MainModule
        {
            readonly ParticleSystem m_Ps;
            internal MainModule(ParticleSystem ps) { m_Ps = ps; }
            public float duration { get => m_Ps.m_Duration; set => m_Ps.m_Duration = value; }
            public bool loop { get => m_Ps.m_Loop; set => m_Ps.m_Loop = value; }
            public bool playOnAwake { get => m_Ps.m_PlayOnAwake; set => m_Ps.m_PlayOnAwake = value; }
            public float simulationSpeed { get => m_Ps.m_SimSpeed; set => m_Ps.m_SimSpeed = value; }
            public MinMaxGradient startColor { get => m_Ps.m_StartColor; set => m_Ps.m_StartColor = value; }
            public MinMaxCurve startSpeed { get => m_Ps.m_StartSpeed; set => m_Ps.m_StartSpeed = value.constant; }
            public MinMaxCurve startSize { get => m_Ps.m_StartSize; set => m_Ps.m_StartSize = value.constant; }
            public MinMaxCurve startLifetime { get => m_Ps.m_StartLifetime; set => m_Ps.m_StartLifetime = value.constant; }
            public ParticleSystemSimulationSpace simulationSpace { get => m_Ps.m_Space; set => m_Ps.m_Space = value; }
            public bool startRotation3D { get => m_Ps.m_Rot3D; set => m_Ps.m_Rot3D = value; }
            public MinMaxCurve startRotationX { get => m_Ps.m_Rot.x; set => m_Ps.m_Rot.x = value.constant; }
            public MinMaxCurve startRotationY { get => m_Ps.m_Rot.y; set => m_Ps.m_Rot.y = value.constant; }
            public MinMaxCurve startRotationZ { get => m_Ps.m_Rot.z; set => m_Ps.m_Rot.z = value.constant; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem m_Ps;
            internal EmissionModule(ParticleSystem ps) { m_Ps = ps; }
            public bool enabled { get => m_Ps.m_Emission; set => m_Ps.m_Emission = value; }
        }

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

        [Obsolete] public float startSpeed { get => m_StartSpeed; set => m_StartSpeed = value; }
        [Obsolete] public float startSize { get => m_StartSize; set => m_StartSize = value; }
        [Obsolete] public Color startColor { get => m_StartColor.color; set => m_StartColor = value; }
        [Obsolete] public float startLifetime { get => m_StartLifetime; set => m_StartLifetime = value; }
        [Obsolete] public float startRotation { get => m_Rot.z; set => m_Rot.z = value; }
        [Obsolete] public bool loop { get => m_Loop; set => m_Loop = value; }
        [Obsolete] public float playbackSpeed { get => m_SimSpeed; set => m_SimSpeed = value; }
        public float duration => m_Duration;

        public float time
        {
            get => m_Playing ? Math.Min((Time.time - m_StartTime) * m_SimSpeed, m_Loop ? float.MaxValue : m_Duration) % (m_Loop ? m_Duration : float.MaxValue) : 0f;
            set => m_StartTime = Time.time - value / (m_SimSpeed == 0f ? 1f : m_SimSpeed);
        }
        public bool isPlaying => m_Playing && !m_Paused && (m_Loop || (Time.time - m_StartTime) * m_SimSpeed < m_Duration + m_StartLifetime);
        public bool isStopped => !isPlaying && !m_Paused;
        public bool isPaused => m_Paused;
        public bool isEmitting => isPlaying && m_Emission;
        public int particleCount => 0;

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
        public void Pause() => Pause(true);
        public void Pause(bool withChildren)
        {
            if (m_Playing) m_Paused = true;
            if (withChildren) foreach (var c in Children()) c.Pause(false);
        }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { }
        public void Simulate(float t, bool withChildren = true, bool restart = true)
        {
            m_Playing = m_Paused = true;
            m_StartTime = Time.time - t;
        }
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren) => isPlaying;
        public void Emit(int count) { }

        ParticleSystem[] Children()
        {
            var all = GetComponentsInChildren<ParticleSystem>(true);
            return Array.FindAll(all, p => p != this);
        }
    }

    public sealed class ParticleSystemRenderer : Renderer { }
}
