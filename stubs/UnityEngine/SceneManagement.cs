// Stand-in for the Unity engine's scene management: the scene value, the load mode, the loaded
// scenes and the active one, LoadScene, LoadSceneAsync and UnloadSceneAsync, and the sceneLoaded
// event. Scenes are engine assets: the host registers a builder per scene name
// (EngineHost.RegisterScene) and loading runs it at the end of the frame, as the player loads a
// scene in the next frame. Single mode first destroys every root object that is not
// DontDestroyOnLoad and unloads all scenes. EngineHost.SendSceneLoaded raises sceneLoaded alone.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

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
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        static readonly List<Scene> s_Loaded = new List<Scene>();
        static readonly List<(string name, LoadSceneMode mode, Scene unload, AsyncOperation op)> s_Pending = new List<(string, LoadSceneMode, Scene, AsyncOperation)>();
        static int s_NextHandle;

        static SceneManager()
        {
            EngineHost.Resetting += Clear;
            EngineHost.FrameEnded += RunPending;
            Clear();
        }

        static void Clear()
        {
            sceneLoaded = null;
            s_Pending.Clear();
            s_Loaded.Clear();
            // The scene the player starts in, holding what the host builds before any load.
            s_Loaded.Add(new Scene { name = "", handle = 1 });
            s_NextHandle = 2;
        }

        internal static void OnSceneLoaded(Scene scene, LoadSceneMode mode) => sceneLoaded?.Invoke(scene, mode);

        public static Scene GetActiveScene() => s_Loaded.FirstOrDefault(s => s.handle == EngineHost.ActiveSceneHandle);

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(sceneName, mode);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (sceneName == null || !EngineHost.SceneBuilders.ContainsKey(sceneName))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            var op = new AsyncOperation();
            s_Pending.Add((sceneName, mode, default, op));
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var scene = s_Loaded.FirstOrDefault(s => s.name == sceneName);
            if (scene.handle == 0) throw new ArgumentException("Scene to unload is invalid");
            var op = new AsyncOperation();
            s_Pending.Add((null, LoadSceneMode.Additive, scene, op));
            return op;
        }

        static void RunPending()
        {
            var due = s_Pending.ToArray();
            s_Pending.Clear();
            foreach (var (name, mode, unload, op) in due)
            {
                if (name != null) Load(name, mode); else Unload(unload);
                op.Complete();
            }
        }

        static IEnumerable<GameObject> Roots() => EngineHost.SceneObjects().Where(g => g.transform.m_Parent == null);

        static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in Roots()) if (!go.m_DontDestroy) EngineHost.DestroyNow(go);
                s_Loaded.Clear();
            }
            var scene = new Scene { name = name, handle = s_NextHandle++ };
            s_Loaded.Add(scene);
            int active = EngineHost.ActiveSceneHandle;
            // The builder's objects belong to the new scene; their scripts wake once all is built.
            EngineHost.ActiveSceneHandle = scene.handle;
            EngineHost.s_Suppress++;
            try { EngineHost.SceneBuilders[name](); }
            finally { EngineHost.s_Suppress--; }
            if (mode == LoadSceneMode.Additive) EngineHost.ActiveSceneHandle = active;
            foreach (var go in Roots()) if (go.m_Scene == scene.handle) EngineHost.Refresh(go);
            OnSceneLoaded(scene, mode);
        }

        static void Unload(Scene scene)
        {
            if (!s_Loaded.Remove(scene)) return;
            foreach (var go in Roots()) if (go.m_Scene == scene.handle && !go.m_DontDestroy) EngineHost.DestroyNow(go);
            if (EngineHost.ActiveSceneHandle == scene.handle && s_Loaded.Count > 0) EngineHost.ActiveSceneHandle = s_Loaded[0].handle;
        }
    }
}
