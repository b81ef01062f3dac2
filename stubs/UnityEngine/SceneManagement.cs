// Stand-in for the Unity engine's scene management, in its smallest part: the scene value, the
// load mode and the sceneLoaded event, raised by the host through EngineHost.SendSceneLoaded.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public string name { get; internal set; }
        public int handle { get; internal set; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        static SceneManager() { EngineHost.Resetting += () => sceneLoaded = null; }

        internal static void OnSceneLoaded(Scene scene, LoadSceneMode mode) => sceneLoaded?.Invoke(scene, mode);
    }
}
