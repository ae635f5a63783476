// Stand-in for UnityEngine.Input: touches and the mouse they simulate, fed by the player program through SetTouch.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum TouchType { Direct, Indirect, Stylus }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public TouchType type { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        static readonly List<Touch> s_Touches = new List<Touch>();

        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static bool touchSupported => true;
        public static int touchCount => s_Touches.Count;
        public static Touch[] touches => s_Touches.ToArray();
        public static Touch GetTouch(int index) => s_Touches[index];
        public static Vector3 mousePosition { get; private set; }
        public static Vector2 mouseScrollDelta => Vector2.zero;
        public static bool anyKey => s_Touches.Count > 0;
        public static bool anyKeyDown => s_Touches.Exists(t => t.phase == TouchPhase.Began);

        // the player program's touch for the next frame (null: none); Began turns Stationary and Ended/Canceled go away after that frame
        public static void SetTouch(TouchPhase? phase, Vector2 position)
        {
            Vector2 last = s_Touches.Count > 0 ? s_Touches[0].position : position;
            s_Touches.Clear();
            mousePosition = position;
            if (phase == null) return;
            s_Touches.Add(new Touch { fingerId = 0, position = position, rawPosition = position, deltaPosition = position - last, deltaTime = Time.deltaTime, tapCount = 1, phase = phase.Value });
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
        public static bool GetMouseButtonDown(int button) => Phase(button, TouchPhase.Began);
        public static bool GetMouseButtonUp(int button) => Phase(button, TouchPhase.Ended, TouchPhase.Canceled);
        public static bool GetMouseButton(int button) => Phase(button, TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary);

        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 && GetMouseButtonDown(0);
        public static bool GetKeyUp(KeyCode key) => key == KeyCode.Mouse0 && GetMouseButtonUp(0);
        public static bool GetKey(KeyCode key) => key == KeyCode.Mouse0 && GetMouseButton(0);
        public static float GetAxis(string axisName) => 0f;

        internal static void Reset() { s_Touches.Clear(); mousePosition = Vector3.zero; }
    }
}
