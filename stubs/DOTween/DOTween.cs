// Stands in for the DOTween tween library's core (DG.Tweening): tweens, eases, loops and the tween engine.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only four of DOTween's eases exist here; the real library also has the sine, cubic, elastic,
    /// bounce and other families.
    /// </summary>
    public enum Ease { Linear, OutQuad, InCirc, OutExpo }

    /// <summary>
    /// DOTween's LoopType also names Restart as 0, plus Incremental; here a tween left at 0 simply
    /// restarts each loop in Step, and there is no incremental looping.
    /// </summary>
    public enum LoopType { Yoyo = 1 }

    public abstract class Tween
    {
        public TweenCallback onComplete;

        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal UnityEngine.Object target;
        internal bool active = true, playing = true, started, completed;
        float elapsed;
        readonly Action startup;
        readonly Action<float> apply;

        internal Tween(float duration, UnityEngine.Object target, Action startup, Action<float> apply)
        {
            this.duration = duration;
            this.target = target;
            this.startup = startup;
            this.apply = apply;
        }

        internal void Step(float dt)
        {
            if (!active || !playing) return;
            if ((object)target != null && target == null) { DoKill(); return; }
            elapsed += dt;
            if (duration <= 0 || loops >= 0 && elapsed >= duration * loops) { DoComplete(); return; }
            int loop = (int)(elapsed / duration);
            float pos = elapsed - loop * duration;
            Goto(pos / duration, loopType == LoopType.Yoyo && loop % 2 == 1);
        }

        void Goto(float t, bool inverse)
        {
            try
            {
                if (!started) { started = true; startup(); }
                apply(EaseManager.Evaluate(ease, inverse ? 1 - t : t));
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: target or field is missing, tween killed > " + e.Message);
                DoKill();
            }
        }

        internal void DoComplete()
        {
            if (!active || completed || loops < 0) return;
            completed = true;
            Goto(1, loopType == LoopType.Yoyo && loops % 2 == 0);
            if (!active || onComplete == null) { DoKill(); return; }
            try { onComplete(); }
            catch (Exception e) { Debug.LogWarning("DOTween: an error inside a tween callback was silently taken care of > " + e); }
            DoKill();
        }

        internal void DoKill()
        {
            active = false;
            DOTween.tweens.Remove(this);
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(float duration, UnityEngine.Object target, Action startup, Action<float> apply)
            : base(duration, target, startup, apply) { }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            FrameLoop.Tweens = Update;
        }

        static void Update(float dt, float unscaledDt)
        {
            // The unscaled delta is ignored, so every tween here follows scaled time, unlike
            // DOTween, where a tween can be set to ignore Time.timeScale.
            foreach (var t in tweens.ToArray()) t.Step(dt);
        }

        internal static Tweener Add(Tweener t)
        {
            if (FrameLoop.Tweens == null) FrameLoop.Tweens = Update;
            tweens.Add(t);
            return t;
        }

        internal static Tweener To<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, UnityEngine.Object target = null)
        {
            T start = default(T);
            return Add(new Tweener(duration, target, () => start = getter(), t => setter(lerp(start, endValue, t))));
        }

        /// <summary>
        /// Only int and Vector2 values have a public To here; DOTween also offers float, Vector3,
        /// Color and other overloads.
        /// </summary>
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return To(getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * t));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return To(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (!t.started)
            {
                t.loops = loops < 0 ? -1 : Math.Max(loops, 1);
                t.loopType = loopType;
            }
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.DoComplete();
            t.DoKill();
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null) t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null) t.playing = true;
            return t;
        }

        public static bool IsComplete(this Tween t)
        {
            return t != null && t.active && t.completed;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    static class EaseManager
    {
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InCirc: return -((float)Math.Sqrt(1 - t * t) - 1);
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                default: return -t * (t - 2);
            }
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    // Namespace that src/ imports; the shortcuts here need no per-plugin options.
    public struct NoOptions { }
}
