// Stands in for DOTween's shortcut extension methods (DO... on engine and UI types) and its paths and shakes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Full3D }

    public static class ShortcutExtensions
    {
        static float F(float a, float b, float t) { return a + (b - a) * t; }
        static Vector2 V2(Vector2 a, Vector2 b, float t) { return a + (b - a) * t; }
        static Vector3 V3(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        static Color C(Color a, Color b, float t) { return a + (b - a) * t; }
        static float Snap(float v, bool snapping) { return snapping ? Mathf.Round(v) : v; }

        // Transform

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position, x => target.position = snapping
                ? new Vector3(Mathf.Round(x.x), Mathf.Round(x.y), Mathf.Round(x.z)) : x, endValue, duration, V3, target);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position.y, y => { var p = target.position; p.y = Snap(y, snapping); target.position = p; },
                endValue, duration, F, target);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition.x, x => { var p = target.localPosition; p.x = Snap(x, snapping); target.localPosition = p; },
                endValue, duration, F, target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition.y, y => { var p = target.localPosition; p.y = Snap(y, snapping); target.localPosition = p; },
                endValue, duration, F, target);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration, V3, target);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale.x, x => { var s = target.localScale; s.x = x; target.localScale = s; },
                endValue, duration, F, target);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale.y, y => { var s = target.localScale; s.y = y; target.localScale = s; },
                endValue, duration, F, target);
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return DOTween.To(() => target.rotation, x => target.rotation = x, endValue, duration, Quaternion.Slerp, target);
        }

        // Moves along the waypoints at constant speed, starting from the position the target has when the tween starts.
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // gizmoColor and pathMode are ignored here. DOTween draws the path in the editor's
            // scene view while the tween runs, and uses the mode for the orientation set with
            // SetLookAt, which this stub does not offer.
            var points = new List<Vector3>();
            var lengths = new List<float>();
            return DOTween.Add(new Tweener(duration, target, () =>
            {
                var wps = new List<Vector3> { target.position };
                wps.AddRange(path);
                int steps = pathType == PathType.CatmullRom ? Mathf.Max(resolution, 1) : 1;
                points.Add(wps[0]);
                lengths.Add(0);
                for (int i = 0; i < wps.Count - 1; i++)
                {
                    Vector3 p0 = wps[i > 0 ? i - 1 : i], p1 = wps[i], p2 = wps[i + 1], p3 = wps[i + 2 < wps.Count ? i + 2 : i + 1];
                    for (int s = 1; s <= steps; s++)
                    {
                        float t = (float)s / steps;
                        Vector3 p = pathType == PathType.CatmullRom ? CatmullRom(p0, p1, p2, p3, t) : V3(p1, p2, t);
                        lengths.Add(lengths[lengths.Count - 1] + Vector3.Distance(points[points.Count - 1], p));
                        points.Add(p);
                    }
                }
            }, perc =>
            {
                float d = perc * lengths[lengths.Count - 1];
                int i = 1;
                while (i < lengths.Count - 1 && lengths[i] < d) i++;
                float seg = lengths[i] - lengths[i - 1];
                target.position = V3(points[i - 1], points[i], seg > 0 ? (d - lengths[i - 1]) / seg : 1);
            }));
        }

        static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            return 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (t * t) + (3 * p1 - p0 - 3 * p2 + p3) * (t * t * t));
        }

        // Shakes around the start position along random directions, weakening to rest at the start position.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            var points = new List<Vector3>();
            return DOTween.Add(new Tweener(duration, target, () =>
            {
                Vector3 start = target.position, dir = Vector3.zero;
                int count = Mathf.Max((int)(vibrato * duration), 2);
                points.Add(start);
                for (int i = 0; i < count - 1; i++)
                {
                    dir = i == 0 ? new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)).normalized
                        : Quaternion.Euler(Random.Range(-randomness, randomness), Random.Range(-randomness, randomness),
                            Random.Range(-randomness, randomness)) * -dir;
                    float s = fadeOut ? strength * (count - 1 - i) / (count - 1) : strength;
                    points.Add(start + dir * s);
                }
                points.Add(start);
            }, perc =>
            {
                float f = perc * (points.Count - 1);
                int i = Mathf.Min((int)f, points.Count - 2);
                Vector3 p = V3(points[i], points[i + 1], f - i);
                target.position = snapping ? new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z)) : p;
            }).SetEase(Ease.Linear));
        }

        // RectTransform

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.anchoredPosition.x, x => { var p = target.anchoredPosition; p.x = Snap(x, snapping); target.anchoredPosition = p; },
                endValue, duration, F, target);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.anchoredPosition.y, y => { var p = target.anchoredPosition; p.y = Snap(y, snapping); target.anchoredPosition = p; },
                endValue, duration, F, target);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.sizeDelta, x => target.sizeDelta = snapping ? new Vector2(Mathf.Round(x.x), Mathf.Round(x.y)) : x,
                endValue, duration, V2, target);
        }

        // Colours and fades

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return DOTween.To(() => target.color, x => target.color = x, endValue, duration, C, target);
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return DOTween.To(() => target.color, x => target.color = x, endValue, duration, C, target);
        }

        // Tweens the difference to the end value, so other tweens on the same colour still add their own change.
        public static Tweener DOBlendableColor(this Graphic target, Color endValue, float duration)
        {
            endValue = endValue - target.color;
            Color to = new Color(0, 0, 0, 0);
            return DOTween.To(() => to, x => { Color diff = x - to; to = x; target.color += diff; }, endValue, duration, C, target);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(() => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration, F, target);
        }

        public static Tweener DOFade(this Outline target, float endValue, float duration)
        {
            return DOTween.To(() => target.effectColor.a, a => { var c = target.effectColor; c.a = a; target.effectColor = c; },
                endValue, duration, F, target);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.To(() => target.alpha, a => target.alpha = a, endValue, duration, F, target);
        }

        public static Tweener DOFade(this Material target, float endValue, string property, float duration)
        {
            // DOTween first checks that the material has the property and returns null without a
            // tween when it does not; this stub makes the tween without that check.
            return DOTween.To(() => target.GetColor(property).a, a => { var c = target.GetColor(property); c.a = a; target.SetColor(property, c); },
                endValue, duration, F, target);
        }

        // UI values

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return DOTween.To(() => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration, F, target);
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.value, x => target.value = Snap(x, snapping), endValue, duration, F, target);
        }

        public static Tweener DOVerticalNormalizedPos(this ScrollRect target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.verticalNormalizedPosition, x => target.verticalNormalizedPosition = Snap(x, snapping),
                endValue, duration, F, target);
        }

        public static Tweener DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.horizontalNormalizedPosition, x => target.horizontalNormalizedPosition = Snap(x, snapping),
                endValue, duration, F, target);
        }
    }
}
