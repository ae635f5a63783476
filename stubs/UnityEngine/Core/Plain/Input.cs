// Stand-in for UnityEngine.Input: touches and the mouse they simulate, fed by the player program through SetTouch.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        Escape = 27, A = 97, C = 99, M = 109, N = 110, P = 112, R = 114, S = 115, V = 118, Mouse0 = 323
    }

    public static class Input
    {
        static readonly List<Touch> s_Touches = new List<Touch>();

        public static int touchCount => s_Touches.Count;
        public static Touch GetTouch(int index) => s_Touches[index];
        public static Vector3 mousePosition { get; private set; }
        public static bool anyKey => s_Touches.Count > 0;

        // the player program's touch for the next frame (null: none); Began turns Stationary and Ended/Canceled go away after that frame
        public static void SetTouch(TouchPhase? phase, Vector2 position)
        {
            Vector2 last = s_Touches.Count > 0 ? s_Touches[0].position : position;
            s_Touches.Clear();
            mousePosition = position;
            if (phase == null) return;
            s_Touches.Add(new Touch { position = position, deltaPosition = position - last, phase = phase.Value });
        }

        internal static void EndFrame()
        {
            for (int i = s_Touches.Count - 1; i >= 0; i--)
            {
                Touch t = s_Touches[i];
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { s_Touches.RemoveAt(i); continue; }
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                s_Touches[i] = t;
            }
        }

        static bool Phase(int button, params TouchPhase[] phases) =>
            button == 0 && s_Touches.Count > 0 && System.Array.IndexOf(phases, s_Touches[0].phase) >= 0;
        /// <summary>
        /// Only button 0 answers, from the first touch. Buttons 1 and 2 always give false, unlike
        /// Unity, which reads them.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => Phase(button, TouchPhase.Began);
        public static bool GetMouseButtonUp(int button) => Phase(button, TouchPhase.Ended, TouchPhase.Canceled);

        /// <summary>
        /// Only Mouse0 can read as down here, from a Began touch. Every other key gives false,
        /// unlike Unity, which reports keyboard keys.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 && GetMouseButtonDown(0);

        internal static void Reset() { s_Touches.Clear(); mousePosition = Vector3.zero; }
    }
}

namespace UnityEngine
{
    // The on-screen keyboard: none is shown here, so its area is empty.
    public class TouchScreenKeyboard
    {
        public static Rect area => new Rect(0, 0, 0, 0);
    }
}
