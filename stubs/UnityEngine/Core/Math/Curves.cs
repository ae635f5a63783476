// Stand-in for UnityEngine.AnimationCurve (Hermite keyframes) and Gradient.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];
        public WrapMode preWrapMode = WrapMode.ClampForever, postWrapMode = WrapMode.ClampForever;

        /// <summary>
        /// Only the empty constructor exists; Unity also offers one taking keyframes, along with
        /// AddKey and factories such as Linear and EaseInOut.
        /// </summary>
        public AnimationCurve() { }


        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            Keyframe first = keys[0], last = keys[keys.Length - 1];
            float span = last.time - first.time;
            if (span > 0f && (time < first.time && preWrapMode == WrapMode.Loop || time > last.time && postWrapMode == WrapMode.Loop))
                time = first.time + Mathf.Repeat(time - first.time, span);
            else if (span > 0f && (time < first.time && preWrapMode == WrapMode.PingPong || time > last.time && postWrapMode == WrapMode.PingPong))
                time = first.time + Mathf.PingPong(time - first.time, span);
            if (time <= first.time) return first.value;
            if (time >= last.time) return last.value;
            int i = 1;
            while (keys[i].time < time) i++;
            Keyframe a = keys[i - 1], b = keys[i];
            float dt = b.time - a.time, t = (time - a.time) / dt;
            // Tangent weights are not modeled: each segment is an unweighted cubic Hermite with
            // tangents scaled by the key gap, matching Unity only for unweighted keys.
            float m0 = a.outTangent * dt, m1 = b.inTangent * dt;
            float t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * m0 + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * m1;
        }
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha, time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public enum GradientMode { Fixed = 1 }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        public GradientMode mode;


        public Color Evaluate(float time)
        {
            Color c = Color.white;
            if (colorKeys.Length > 0)
            {
                int i = 0;
                while (i < colorKeys.Length && colorKeys[i].time < time) i++;
                if (i == 0) c = colorKeys[0].color;
                else if (i == colorKeys.Length) c = colorKeys[i - 1].color;
                else
                {
                    var a = colorKeys[i - 1]; var b = colorKeys[i];
                    c = mode == GradientMode.Fixed ? b.color : Color.Lerp(a.color, b.color, (time - a.time) / (b.time - a.time));
                }
            }
            float alpha = 1f;
            if (alphaKeys.Length > 0)
            {
                int i = 0;
                while (i < alphaKeys.Length && alphaKeys[i].time < time) i++;
                if (i == 0) alpha = alphaKeys[0].alpha;
                else if (i == alphaKeys.Length) alpha = alphaKeys[i - 1].alpha;
                else
                {
                    var a = alphaKeys[i - 1]; var b = alphaKeys[i];
                    alpha = mode == GradientMode.Fixed ? b.alpha : Mathf.Lerp(a.alpha, b.alpha, (time - a.time) / (b.time - a.time));
                }
            }
            c.a = alpha;
            return c;
        }
    }
}
