// Stand-in for the engine's player loop: fixed 1/30 s frames of simulated time.
using System;

namespace UnityEngine
{
    public static class FrameLoop
    {
        /// <summary>
        /// Every frame advances exactly this much unscaled time, unlike Unity, where deltaTime
        /// follows the real time the frame took.
        /// </summary>
        public const float Step = 1f / 30f;
        public static Action<float, float> Tweens;
        static float s_FixedAccum;

        public static void Frame()
        {
            Time.Advance(Step);
            s_FixedAccum += Time.deltaTime;
            while (s_FixedAccum >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                s_FixedAccum -= Time.fixedDeltaTime;
                Time.s_InFixed = true;
                CallStarts();
                Each("FixedUpdate");
                Scheduler.Run(0);
                Time.s_InFixed = false;
            }
            CallStarts();
            Each("Update");
            Scheduler.Run(1);
            Animator.AdvanceEnabled(Time.deltaTime);
            Each("LateUpdate");
            Scheduler.Run(2);
            Tweens?.Invoke(Time.deltaTime, Time.unscaledDeltaTime);
            Lifecycle.ProcessDestroys();
            AsyncOperation.ProcessAll();
            Input.EndFrame();
        }

        public static void Reset()
        {
            Lifecycle.Clear();
            Scheduler.Clear();
            SceneManagement.SceneManager.Clear();
            Resources.ClearCache();
            Time.Reset();
            Input.Reset();
            Application.ResetQuit();
            s_FixedAccum = 0f;
        }

        static void CallStarts()
        {
            foreach (var mb in Lifecycle.s_Behaviours.ToArray())
                if (!mb.m_Started && mb.m_Running && !mb.m_Destroyed)
                {
                    mb.m_Started = true;
                    Messages.Send(mb, "Start");
                }
        }

        static void Each(string message)
        {
            foreach (var mb in Lifecycle.s_Behaviours.ToArray())
                if (mb.m_Running && mb.m_Started && !mb.m_Destroyed) Messages.Send(mb, message);
        }

        internal static void SendToAll(string message, params object[] args)
        {
            foreach (var mb in Lifecycle.s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Running) Messages.Send(mb, message, args);
        }
    }

    public static class Time
    {
        internal static bool s_InFixed;
        static float s_Time, s_Unscaled, s_Delta, s_UnscaledDelta, s_FixedTime;
        internal static double unscaledTimeD;
        static int s_Frame;

        /// <summary>
        /// Every fixed step in one frame sees the same time, the frame's time; in Unity, time
        /// inside FixedUpdate advances by fixedDeltaTime per step.
        /// </summary>
        public static float time => s_InFixed ? s_FixedTime : s_Time;
        public static float deltaTime => s_InFixed ? fixedDeltaTime : s_Delta;
        public static float unscaledDeltaTime => s_UnscaledDelta;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount => s_Frame;
        /// <summary>
        /// Simulated time from summed frame steps, not wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => s_Unscaled;

        internal static void Advance(float step)
        {
            s_Frame++;
            s_UnscaledDelta = step;
            s_Delta = step * timeScale;
            unscaledTimeD += step;
            s_Unscaled = (float)unscaledTimeD;
            s_Time += s_Delta;
            s_FixedTime = s_Time;
        }

        internal static void Reset()
        {
            s_Time = s_Unscaled = s_Delta = s_UnscaledDelta = s_FixedTime = 0f;
            unscaledTimeD = 0;
            s_Frame = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
