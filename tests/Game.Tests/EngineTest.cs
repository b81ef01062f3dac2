using System;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>Base of the tests: each starts on a fresh engine.</summary>
    public abstract class EngineTest : IDisposable
    {
        protected EngineTest() { EngineHost.Reset(); }
        public virtual void Dispose() { EngineHost.Reset(); }

        /// <summary>A UI object under parent, placed and sized (parented first, so a prefab's scripts get no messages).</summary>
        internal static T Ui<T>(string name, Transform parent, float x = 0, float y = 0, float size = 100) where T : Component
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            var rt = (RectTransform)go.transform;
            rt.anchoredPosition = new Vector2(x, y);
            rt.sizeDelta = new Vector2(size, size);
            return typeof(T) == typeof(RectTransform) ? (T)(Component)rt : go.AddComponent<T>();
        }

        /// <summary>Steps engine frames until the condition holds (fails after 10 s).</summary>
        internal static void FramesUntil(Func<bool> done)
        {
            var end = DateTime.UtcNow.AddSeconds(10);
            while (!done())
            {
                if (DateTime.UtcNow > end) throw new TimeoutException("the engine did not get there in 10 s");
                EngineHost.Frame();
                System.Threading.Thread.Sleep(2);
            }
        }

        /// <summary>A finger, or with mouse the mouse alone, at a screen point.</summary>
        internal static void Point(bool mouse, Vector2 p, TouchPhase phase)
        {
            if (mouse) Input.SetMouse(p); else Input.SetTouch(0, p, phase);
        }

        /// <summary>A tap on the centre of the object, as UGUI sends it.</summary>
        internal static void Tap(Component c) => EngineHost.Tap(c.gameObject);
    }
}
