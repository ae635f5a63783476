// Stands in for a person at the engine's player: the typed commands do what a touch or a look at the screen would do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace PlayerHost
{
    public static class Commands
    {
        /// <summary>One frame, then the canvas update that the engine does before drawing.</summary>
        public static void Frame()
        {
            FrameLoop.Frame();
            Canvas.ForceUpdateCanvases();
        }

        /// <summary>Runs simulated time, giving the network threads a moment each frame.</summary>
        public static void Frames(float seconds)
        {
            for (int i = Mathf.Max(1, Mathf.RoundToInt(seconds * 30f)); i > 0; i--)
            {
                Frame();
                Thread.Sleep(5);
            }
        }

        /// <summary>Runs one command line; false for quit.</summary>
        public static bool Run(string line)
        {
            var words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            string rest = words.Length > 1 ? words[1] : string.Empty;
            switch (words[0])
            {
                case "show":
                    Console.Write(Show());
                    break;
                case "click":
                    Click(Find(rest));
                    break;
                case "type":
                    var pt = rest.Split(new[] { ' ' }, 2);
                    Type(Find(pt[0]), pt.Length > 1 ? pt[1] : string.Empty);
                    break;
                case "touch":
                    var t = Numbers(rest, 2);
                    Touch(new Vector2(t[0], t[1]));
                    break;
                case "drag":
                    var d = Numbers(rest, -1);
                    var points = new Vector2[d.Length / 2];
                    for (int i = 0; i < points.Length; i++)
                    {
                        points[i] = new Vector2(d[2 * i], d[2 * i + 1]);
                    }
                    Drag(points);
                    break;
                case "wait":
                    Frames(Numbers(rest, 1)[0]);
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
            return true;
        }

        /// <summary>The engine's quit: OnApplicationQuit on every active behaviour.</summary>
        public static void Quit()
        {
            Application.Quit();
        }

        static float[] Numbers(string s, int count)
        {
            var parts = s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (count < 0 ? parts.Length < 4 || parts.Length % 2 != 0 : parts.Length != count)
            {
                throw new ArgumentException(count < 0 ? "expected two or more X Y points" : "expected " + count + " numbers");
            }
            return Array.ConvertAll(parts, p => float.Parse(p, CultureInfo.InvariantCulture));
        }

        /// <summary>The canvases at the root of the scene: Canvas first, then those that the code creates (LotteryCanvas...).</summary>
        static IEnumerable<Transform> RootCanvases()
        {
            var main = GameObject.Find("/Canvas").transform;
            yield return main;
            foreach (var canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
            {
                if (canvas.transform.parent == null && canvas.transform != main)
                {
                    yield return canvas.transform;
                }
            }
        }

        /// <summary>A path under a root canvas as `show` prints it, or any object's name.</summary>
        static GameObject Find(string path)
        {
            GameObject go = null;
            foreach (var canvas in RootCanvases())
            {
                var t = Find(canvas, path);
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    go = t.gameObject;
                    break;
                }
            }
            go = go ?? GameObject.Find(path);
            if (go == null || !go.activeInHierarchy)
            {
                throw new ArgumentException("no active object " + path);
            }
            return go;
        }

        /// <summary>Transform.Find, where a name that `show` marks "Name[n]" takes the n-th active child of that name.</summary>
        static Transform Find(Transform t, string path)
        {
            foreach (var part in path.Split('/'))
            {
                var mark = Regex.Match(part, @"^(.*)\[(\d+)\]$");
                if (!mark.Success)
                {
                    t = t?.Find(part);
                    continue;
                }
                Transform found = null;
                for (int i = 0, n = int.Parse(mark.Groups[2].Value); t != null && i < t.childCount && found == null; i++)
                {
                    var c = t.GetChild(i);
                    if (c.name == mark.Groups[1].Value && c.gameObject.activeSelf && --n == 0)
                    {
                        found = c;
                    }
                }
                t = found;
            }
            return t;
        }

        /// <summary>"[n]" after the n-th of several active children of one name, else nothing.</summary>
        static string Place(Transform parent, int index)
        {
            int place = 0, count = 0;
            for (int i = 0; i < parent.childCount; i++)
            {
                var c = parent.GetChild(i);
                if (c.name == parent.GetChild(index).name && c.gameObject.activeSelf)
                {
                    count++;
                    place += i <= index ? 1 : 0;
                }
            }
            return count > 1 ? "[" + place + "]" : string.Empty;
        }

        /// <summary>The active UI under each root canvas: names, texts, buttons, sliders and input fields.</summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            foreach (var canvas in RootCanvases())
            {
                Show(canvas, 0, sb, string.Empty);
            }
            return sb.ToString();
        }

        static void Show(Transform t, int depth, StringBuilder sb, string place)
        {
            if (!t.gameObject.activeSelf)
            {
                return;
            }
            sb.Append(' ', depth * 2).Append(t.name).Append(place);
            var input = t.GetComponent<InputField>();
            var text = t.GetComponent<Text>();
            if (input != null)
            {
                sb.Append(" [input \"").Append(input.text).Append("\"]");
            }
            else if (text != null && !string.IsNullOrEmpty(text.text))
            {
                sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            }
            var button = t.GetComponent<Button>();
            if (button != null)
            {
                sb.Append(button.interactable ? " [button]" : " [button, not interactable]");
            }
            var slider = t.GetComponent<Slider>();
            if (slider != null)
            {
                sb.Append(" [slider ").Append(slider.value).Append(']');
            }
            sb.AppendLine();
            for (int i = 0; i < t.childCount; i++)
            {
                Show(t.GetChild(i), depth + 1, sb, Place(t, i));
            }
        }

        static PointerEventData Pointer(Vector2 position)
        {
            return new PointerEventData(EventSystem.current) { position = position, pressPosition = position };
        }

        public static void Click(GameObject go)
        {
            var data = Pointer(Vector2.zero);
            data.pointerCurrentRaycast = new RaycastResult { gameObject = go };
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerClickHandler);
            // the end of the frame that took the click, where the engine lays out the canvases
            Canvas.ForceUpdateCanvases();
        }

        public static void Type(GameObject go, string text)
        {
            var field = go.GetComponent<InputField>();
            field.text = text;
            field.onEndEdit.Invoke(field.text);
        }

        static GameObject Hit(Vector2 position)
        {
            var results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(Pointer(position), results);
            return results.Count > 0 ? results[0].gameObject : null;
        }

        /// <summary>A finger down at one point, then up: Input's touch for the code that polls it, pointer events for the UI under it.</summary>
        static void Touch(Vector2 at)
        {
            var go = Hit(at);
            var data = Pointer(at);
            Input.SetTouch(TouchPhase.Began, at);
            if (go != null)
            {
                ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            }
            Frame();
            Input.SetTouch(TouchPhase.Ended, at);
            if (go != null)
            {
                ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler);
                ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerClickHandler);
                Canvas.ForceUpdateCanvases();
            }
            Frame();
            Input.SetTouch(null, at);
        }

        /// <summary>A finger moved from one point through the next ones (a swipe that turns) over a third of a second, with the drag handlers of the object under its start.</summary>
        static void Drag(Vector2[] points)
        {
            const int steps = 10;
            Vector2 from = points[0], to = points[points.Length - 1];
            var go = Hit(from);
            var data = Pointer(from);
            GameObject dragged = null;
            Input.SetTouch(TouchPhase.Began, from);
            if (go != null)
            {
                ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
                // as the engine's event system: the drag goes to the nearest object that takes drags, which is told it begins
                for (var t = go.transform; t != null && dragged == null; t = t.parent)
                    if (t.GetComponent<IDragHandler>() != null) dragged = t.gameObject;
                ExecuteEvents.Execute(dragged, data, ExecuteEvents.beginDragHandler);
            }
            Frame();
            for (int i = 1; i <= steps; i++)
            {
                // each leg of the path takes an equal share of the steps
                float leg = i * (points.Length - 1) / (float)steps;
                int k = Mathf.Min((int)leg, points.Length - 2);
                var p = Vector2.Lerp(points[k], points[k + 1], leg - k);
                data.delta = p - data.position;
                data.position = p;
                Input.SetTouch(TouchPhase.Moved, p);
                if (dragged != null)
                {
                    ExecuteEvents.Execute(dragged, data, ExecuteEvents.dragHandler);
                }
                Frame();
            }
            Input.SetTouch(TouchPhase.Ended, to);
            if (go != null)
            {
                ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler);
            }
            if (dragged != null)
            {
                ExecuteEvents.Execute(dragged, data, ExecuteEvents.endDragHandler);
            }
            Frame();
            Input.SetTouch(null, to);
        }
    }
}
