// Stand-in for the Unity engine's touch, mouse and key input. The host (a test or the example)
// puts fingers down, moves and lifts them, presses keys and mouse buttons with the Set* methods;
// at the end of each frame the one-frame states pass (Began and Moved become Stationary, lifted
// fingers go, key and button downs and ups clear), as on a device. As on a phone, the first
// finger also drives the mouse position and button 0.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static partial class Input
    {
        static readonly List<Touch> s_Touches = new List<Touch>();
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_KeysDown = new HashSet<KeyCode>(), s_KeysUp = new HashSet<KeyCode>();
        static readonly bool[] s_Buttons = new bool[3], s_ButtonsDown = new bool[3], s_ButtonsUp = new bool[3];
        static Vector3 s_MousePosition;

        static Input()
        {
            EngineHost.Resetting += () =>
            {
                s_Touches.Clear(); s_Keys.Clear(); s_KeysDown.Clear(); s_KeysUp.Clear();
                for (int i = 0; i < 3; i++) s_Buttons[i] = s_ButtonsDown[i] = s_ButtonsUp[i] = false;
                s_MousePosition = Vector3.zero;
                multiTouchEnabled = true;
            };
            EngineHost.FrameEnded += EndFrame;
        }

        public static int touchCount => s_Touches.Count;
        public static Touch[] touches => s_Touches.ToArray();
        public static Touch GetTouch(int index) => s_Touches[index];
        public static Vector3 mousePosition => s_MousePosition;
        public static bool GetMouseButton(int button) => s_Buttons[button];
        public static bool GetMouseButtonDown(int button) => s_ButtonsDown[button];
        public static bool GetMouseButtonUp(int button) => s_ButtonsUp[button];
        public static bool GetKey(KeyCode key) => s_Keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_KeysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_KeysUp.Contains(key);

        /// <summary>Host side: a finger goes down (Began), moves (Moved), stays, or lifts (Ended, Canceled) at a screen position.</summary>
        public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
        {
            int i = s_Touches.FindIndex(t => t.fingerId == fingerId);
            var touch = i >= 0 ? s_Touches[i] : new Touch { fingerId = fingerId, position = position, tapCount = 1 };
            touch.deltaPosition = position - touch.position;
            touch.position = position;
            touch.phase = phase;
            if (i >= 0) s_Touches[i] = touch; else s_Touches.Add(touch);
            if (s_Touches[0].fingerId != fingerId) return;
            s_MousePosition = position;
            if (phase == TouchPhase.Began) SetMouseButton(0, true);
            else if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) SetMouseButton(0, false);
        }

        /// <summary>Host side: the mouse moves to a screen position.</summary>
        public static void SetMousePosition(Vector3 position) => s_MousePosition = position;

        /// <summary>Host side: a mouse button is pressed (true) or released (false).</summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            if (s_Buttons[button] == pressed) return;
            s_Buttons[button] = pressed;
            if (pressed) s_ButtonsDown[button] = true; else s_ButtonsUp[button] = true;
        }

        /// <summary>Host side: a key is pressed (true) or released (false).</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed ? s_Keys.Add(key) : s_Keys.Remove(key)) (pressed ? s_KeysDown : s_KeysUp).Add(key);
        }

        static void EndFrame()
        {
            s_Touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < s_Touches.Count; i++)
                s_Touches[i] = new Touch { fingerId = s_Touches[i].fingerId, position = s_Touches[i].position, tapCount = s_Touches[i].tapCount, phase = TouchPhase.Stationary };
            s_KeysDown.Clear(); s_KeysUp.Clear();
            for (int i = 0; i < 3; i++) s_ButtonsDown[i] = s_ButtonsUp[i] = false;
        }
    }
}
