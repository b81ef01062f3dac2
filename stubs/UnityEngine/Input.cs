// Stand-in for the Unity engine's touch, mouse and key input. The host (a test or the example)
// puts fingers down, moves and lifts them and presses keys with the Set* methods; at the end of
// each frame the one-frame states pass (Began and Moved become Stationary, lifted fingers go, key
// ups clear), as on a device. As on a phone, the first finger also drives the mouse position; on
// its own the mouse moves with SetMouse.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static partial class Input
    {
        static readonly List<Touch> s_Touches = new List<Touch>();
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_KeysUp = new HashSet<KeyCode>();
        static Vector3 s_MousePosition;

        static Input()
        {
            EngineHost.Resetting += () =>
            {
                s_Touches.Clear(); s_Keys.Clear(); s_KeysUp.Clear();
                s_MousePosition = Vector3.zero;
                multiTouchEnabled = true;
            };
            EngineHost.FrameEnded += EndFrame;
        }

        public static int touchCount => s_Touches.Count;
        public static Touch[] touches => s_Touches.ToArray();
        public static Touch GetTouch(int index) => s_Touches[index];
        public static Vector3 mousePosition => s_MousePosition;
        public static bool GetKeyUp(KeyCode key) => s_KeysUp.Contains(key);

        /// <summary>Host side: a finger goes down (Began), moves (Moved), stays, or lifts (Ended, Canceled) at a screen position.</summary>
        public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
        {
            int i = s_Touches.FindIndex(t => t.fingerId == fingerId);
            var touch = i >= 0 ? s_Touches[i] : new Touch { fingerId = fingerId };
            touch.position = position;
            touch.phase = phase;
            if (i >= 0) s_Touches[i] = touch; else s_Touches.Add(touch);
            if (s_Touches[0].fingerId == fingerId) s_MousePosition = position;
        }

        /// <summary>Host side: the mouse moves to a screen position, with no finger down.</summary>
        public static void SetMouse(Vector2 position) => s_MousePosition = position;

        /// <summary>Host side: a key is pressed (true) or released (false).</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed) s_Keys.Add(key);
            else if (s_Keys.Remove(key)) s_KeysUp.Add(key);
        }

        static void EndFrame()
        {
            s_Touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < s_Touches.Count; i++)
                s_Touches[i] = new Touch { fingerId = s_Touches[i].fingerId, position = s_Touches[i].position, phase = TouchPhase.Stationary };
            s_KeysUp.Clear();
        }
    }
}
