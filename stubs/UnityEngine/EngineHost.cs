// Stand-in for the Unity player itself. This ONE class is the host's part: a test or the example
// steps frames, sets the screen and language, registers prefabs, resources and scene builders,
// pauses and resumes the app, reads the URLs opened and the log, and resets everything between
// tests. Inside, it keeps the scene's objects and runs Unity's player loop over them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        // ---- the host's part ----

        /// <summary>Length of one frame stepped by Step and Frame.</summary>
        public static float FrameTime = 1f / 60f;
        /// <summary>Log lines (Debug.Log and friends) since the last Reset.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Errors and exceptions logged since the last Reset.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>URLs handed to Application.OpenURL since the last Reset.</summary>
        public static readonly List<string> OpenedURLs = new List<string>();
        /// <summary>Registered scene builders by scene name; SceneManager runs them when it loads a scene.</summary>
        public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
        /// <summary>Raised by Reset so that each part of the stand-in clears its own state.</summary>
        public static event Action Resetting;
        /// <summary>Raised once a frame after Update and the coroutines, before LateUpdate (tweens run here).</summary>
        public static event Action Updating;
        /// <summary>Raised once a frame after LateUpdate (cameras render here).</summary>
        public static event Action Rendering;
        /// <summary>Raised on every fixed step after FixedUpdate (physics integrates here).</summary>
        public static event Action FixedStepping;
        /// <summary>Raised at the very end of every frame (per-frame input is cleared here).</summary>
        public static event Action FrameEnded;

        public static string DataFolder
        {
            get
            {
                if (s_DataFolder == null)
                {
                    s_DataFolder = Path.Combine(Path.GetTempPath(), "unity-host-" + Environment.ProcessId);
                    Directory.CreateDirectory(s_DataFolder);
                }
                return s_DataFolder;
            }
            set { s_DataFolder = value; Directory.CreateDirectory(value); }
        }
        static string s_DataFolder;

        public static void SetScreen(int width, int height) { Screen.s_Width = width; Screen.s_Height = height; Screen.s_SafeArea = null; }
        public static void SetLanguage(SystemLanguage language) => Application.s_Language = language;

        /// <summary>A new GameObject that is an asset (a prefab being built): its scripts get no messages.</summary>
        public static GameObject NewAsset(string name)
        {
            var go = new GameObject(name);
            MarkAsset(go);
            return go;
        }
        /// <summary>Registers a prefab (marked as an asset) for Resources.Load under a path.</summary>
        public static void RegisterPrefab(string path, GameObject prefab) { MarkAsset(prefab); RegisterResource(path, prefab); }
        /// <summary>Registers any asset (texture, text, prefab) for Resources.Load under a path.</summary>
        public static void RegisterResource(string path, Object asset) => Resources.s_Assets[path] = asset;
        public static void RegisterScene(string name, Action builder) => SceneBuilders[name] = builder;
        /// <summary>Raises SceneManager.sceneLoaded for a scene of that name, as the player does once a scene is loaded.</summary>
        public static void SendSceneLoaded(string name, SceneManagement.LoadSceneMode mode = SceneManagement.LoadSceneMode.Single)
            => SceneManagement.SceneManager.OnSceneLoaded(new SceneManagement.Scene { name = name, handle = ActiveSceneHandle }, mode);

        /// <summary>Steps frames for the given time (at least one frame).</summary>
        public static void Step(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < n; i++) Frame();
        }
        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

        /// <summary>The app goes to the background (true) or comes back (false).</summary>
        public static void SetPaused(bool paused)
        {
            if (paused) { Broadcast("OnApplicationFocus", false); Broadcast("OnApplicationPause", true); }
            else { Broadcast("OnApplicationPause", false); Broadcast("OnApplicationFocus", true); }
        }

        /// <summary>
        /// A tap on a UI object as UGUI sends it: the UI is raycast at the object's centre and the
        /// pointer events go to what is on top there. Returns the object hit (null when none).
        /// </summary>
        public static GameObject Tap(GameObject target) => EventSystems.PointerInput.Tap(EventSystems.PointerInput.CenterOf(target));

        /// <summary>Destroys every object and clears all engine state.</summary>
        public static void Reset()
        {
            // An OnDestroy may make new objects (a singleton's Instance): they go too.
            while (s_Objects.Any(go => Object.IsAlive(go) && go.transform.m_Parent == null))
                foreach (var go in s_Objects.ToArray())
                    if (Object.IsAlive(go) && go.transform.m_Parent == null) DestroyNow(go);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_StartQueue.Clear();
            s_DestroyQueue.Clear();
            Resources.s_Assets.Clear();
            SceneBuilders.Clear();
            PlayerPrefs.DeleteAll();
            Log.Clear(); Errors.Clear(); OpenedURLs.Clear();
            ActiveSceneHandle = 1;
            Time.Reset();
            Screen.s_Width = 1920; Screen.s_Height = 1080; Screen.s_SafeArea = null;
            Application.s_Language = SystemLanguage.English;
            Application.s_Platform = RuntimePlatform.Android;
            // A fixed seed makes each test's random values repeat; Unity seeds Random differently
            // at each launch.
            Random.InitState(12345);
            Resetting?.Invoke();
        }

        // ---- the player loop ----

        internal static int ActiveSceneHandle = 1;
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<(Object obj, float time)> s_DestroyQueue = new List<(Object, float)>();
        internal static int s_Suppress;
        static bool s_InEndOfFrame;

        internal sealed class InvokeEntry
        {
            public readonly string Method; public readonly float Time;
            public InvokeEntry(string m, float t) { Method = m; Time = t; }
        }

        internal static IEnumerable<GameObject> SceneObjects() => s_Objects.Where(g => !g.m_Destroyed && !g.m_IsAsset).ToArray();
        internal static void Register(GameObject go) => s_Objects.Add(go);
        internal static void MarkAsset(GameObject go)
        {
            go.m_IsAsset = true;
            foreach (Transform c in go.transform) MarkAsset(c.gameObject);
        }

        public static void Frame()
        {
            Time.BeginFrame(FrameTime);
            Time.s_FixedAccum += Time.deltaTime;
            while (Time.s_FixedAccum >= Time.fixedDeltaTime)
            {
                Time.s_FixedAccum -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                foreach (var mb in Running()) CallMessage(mb, "FixedUpdate", null, false);
                FixedStepping?.Invoke();
                ResumeCoroutines(c => c.m_Waiting is WaitForFixedUpdate);
            }
            // Start runs after the fixed steps here, while Unity calls Start before a script's
            // first FixedUpdate, so a newly enabled script's first FixedUpdate can come one frame
            // later than in Unity.
            RunStarts();
            foreach (var mb in Running()) CallMessage(mb, "Update", null, false);
            RunInvokes();
            ResumeCoroutines(c => !(c.m_Waiting is WaitForEndOfFrame) && !(c.m_Waiting is WaitForFixedUpdate) && IsReady(c));
            Updating?.Invoke();
            foreach (var mb in Running()) CallMessage(mb, "LateUpdate", null, false);
            Rendering?.Invoke();
            s_InEndOfFrame = true;
            ResumeCoroutines(c => c.m_Waiting is WaitForEndOfFrame);
            s_InEndOfFrame = false;
            // Destroys queued by ScheduleDestroy are carried out only after LateUpdate, rendering
            // and the end-of-frame coroutines, while Unity destroys such objects after the Update
            // loop and always before rendering; until then an object due this frame still gets
            // LateUpdate and OnPostRender.
            RunDestroys();
            FrameEnded?.Invoke();
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            foreach (var mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Started && mb.isActiveAndEnabled) yield return mb;
        }

        static void RunStarts()
        {
            var queue = s_StartQueue.ToArray();
            s_StartQueue.Clear();
            foreach (var mb in queue)
            {
                mb.m_StartQueued = false;
                if (mb.m_Destroyed || mb.m_Started || !mb.isActiveAndEnabled) continue;
                mb.m_Started = true;
                CallMessage(mb, "Start", null, false, true);
            }
        }

        static void RunInvokes()
        {
            foreach (var mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || mb.m_Invokes.Count == 0 || !mb.m_GameObject.activeInHierarchy) continue;
                foreach (var inv in mb.m_Invokes.ToArray())
                {
                    if (inv.Time > Time.time || !mb.m_Invokes.Contains(inv)) continue;
                    mb.m_Invokes.Remove(inv);
                    CallMessage(mb, inv.Method, null, false);
                }
            }
        }

        static bool IsReady(Coroutine c)
        {
            if (c.m_YieldFrame == Time.frameCount) return false;
            switch (c.m_Waiting)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= c.m_ResumeTime - 1e-5f;
                case YieldInstruction y: return !y.KeepWaiting;
                default: return true;
            }
        }

        static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (var c in s_Coroutines.ToArray())
                if (!c.m_Done && ready(c)) Advance(c);
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void Advance(Coroutine c)
        {
            if (!s_Coroutines.Contains(c)) s_Coroutines.Add(c);
            while (!c.m_Done)
            {
                if (!Object.IsAlive(c.m_Owner) || !c.m_Owner.m_GameObject.activeInHierarchy) { c.Stop(); return; }
                var top = c.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.Stop(); return; }
                if (!moved)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) { c.Stop(); return; }
                    continue;
                }
                var cur = top.Current;
                if (cur is IEnumerator nested) { c.m_Stack.Push(nested); continue; }
                c.m_Waiting = cur;
                c.m_YieldFrame = cur is WaitForEndOfFrame && !s_InEndOfFrame ? -1 : Time.frameCount;
                if (cur is WaitForSeconds w) c.m_ResumeTime = Time.time + w.m_Seconds;
                return;
            }
        }

        static void RunDestroys()
        {
            var due = s_DestroyQueue.Where(d => d.time <= Time.time).ToArray();
            s_DestroyQueue.RemoveAll(d => d.time <= Time.time);
            foreach (var d in due) if (Object.IsAlive(d.obj)) DestroyNow(d.obj);
            s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
            s_Objects.RemoveAll(g => g.m_Destroyed);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_DestroyQueue.Add((obj, Time.time + Math.Max(0f, t)));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    var all = new List<GameObject>();
                    Subtree(go, all);
                    foreach (var g in all)
                        foreach (var mb in g.m_Components.OfType<MonoBehaviour>().ToArray())
                            if (mb.m_EnableCalled && !mb.m_Destroyed) { mb.m_EnableCalled = false; CallMessage(mb, "OnDisable", null, false); }
                    foreach (var g in all)
                        foreach (var mb in g.m_Components.OfType<MonoBehaviour>().ToArray())
                            if (mb.m_Awoken && !mb.m_Destroyed) CallMessage(mb, "OnDestroy", null, false);
                    go.transform.m_Parent?.m_Children.Remove(go.transform);
                    foreach (var g in all)
                    {
                        g.m_Destroyed = true;
                        foreach (var c in g.m_Components) KillComponent(c);
                        g.OnObjectDestroyed();
                    }
                    break;
                case Transform _:
                    Debug.LogError("Can't destroy Transform component.");
                    break;
                case Component comp:
                    if (comp is MonoBehaviour m)
                    {
                        if (m.m_EnableCalled) { m.m_EnableCalled = false; CallMessage(m, "OnDisable", null, false); }
                        if (m.m_Awoken) CallMessage(m, "OnDestroy", null, false);
                    }
                    comp.m_GameObject?.m_Components.Remove(comp);
                    KillComponent(comp);
                    break;
                default:
                    obj.m_Destroyed = true;
                    obj.OnObjectDestroyed();
                    break;
            }
        }

        static void KillComponent(Component c)
        {
            if (c.m_Destroyed) return;
            c.m_Destroyed = true;
            if (c is MonoBehaviour mb)
            {
                foreach (var co in mb.m_Coroutines.ToArray()) co.Stop();
                mb.m_Invokes.Clear();
            }
            c.OnObjectDestroyed();
        }

        static void Subtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (var c in go.transform.m_Children.ToArray()) Subtree(c.gameObject, list);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
            if (s_Suppress == 0 && c is MonoBehaviour) Apply((MonoBehaviour)c);
        }

        /// <summary>Brings the scripts under a GameObject in line with its active state: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject go)
        {
            if (s_Suppress > 0 || go == null || go.m_IsAsset || go.m_Destroyed) return;
            var all = new List<GameObject>();
            Subtree(go, all);
            foreach (var g in all)
                foreach (var mb in g.m_Components.OfType<MonoBehaviour>().ToArray()) Apply(mb);
        }

        static void Apply(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || mb.m_GameObject == null || mb.m_GameObject.m_IsAsset) return;
            bool active = mb.m_GameObject.activeInHierarchy;
            if (active && !mb.m_Awoken)
            {
                mb.m_Awoken = true;
                CallMessage(mb, "Awake", null, false);
                if (mb.m_Destroyed) return;
                active = mb.m_GameObject.activeInHierarchy;
            }
            bool want = active && mb.enabled;
            if (want && !mb.m_EnableCalled)
            {
                mb.m_EnableCalled = true;
                if (!mb.m_Started && !mb.m_StartQueued) { mb.m_StartQueued = true; s_StartQueue.Add(mb); }
                CallMessage(mb, "OnEnable", null, false);
            }
            else if (!want && mb.m_EnableCalled)
            {
                mb.m_EnableCalled = false;
                CallMessage(mb, "OnDisable", null, false);
            }
            if (!mb.m_GameObject.activeInHierarchy)
                foreach (var co in mb.m_Coroutines.ToArray()) co.Stop();
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (s_Methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == argc && !mi.IsGenericMethodDefinition) { m = mi; break; }
            s_Methods[key] = m;
            return m;
        }

        /// <summary>Calls a message method by name; returns its result (null when absent).</summary>
        internal static object CallMessage(MonoBehaviour mb, string name, object arg, bool hasArg, bool startCoroutine = false)
            => Invoke(mb, name, arg, hasArg, startCoroutine, out _);

        static object Invoke(MonoBehaviour mb, string name, object arg, bool hasArg, bool startCoroutine, out bool found)
        {
            var m = hasArg ? FindMethod(mb.GetType(), name, 1) ?? FindMethod(mb.GetType(), name, 0) : FindMethod(mb.GetType(), name, 0);
            found = m != null;
            if (m == null) return null;
            object r;
            try { r = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            catch (ArgumentException e) { Debug.LogException(e); return null; }
            if (startCoroutine && r is IEnumerator routine && mb.m_GameObject.activeInHierarchy) mb.StartCoroutine(routine);
            return r;
        }

        /// <summary>SendMessage: calls the method if the script has it; coroutine methods are started.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object arg, bool startCoroutine)
        {
            Invoke(mb, name, arg, true, startCoroutine, out bool found);
            return found;
        }

        static void Broadcast(string message, object arg)
        {
            foreach (var mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Awoken && mb.isActiveAndEnabled) Send(mb, message, arg, true);
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = original.CloneObject();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            s_Suppress++;
            try
            {
                root = Shell(srcGo, null, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component src) CopyFields(src, pair.Value, map);
                root.name = srcGo.name + "(Clone)";
            }
            finally { s_Suppress--; }
            var t = root.transform;
            if (pos.HasValue)
            {
                LinkParent(t, parent);
                t.position = pos.Value;
                t.rotation = rot ?? Quaternion.identity;
            }
            else if (parent != null && worldStays || parent == null && srcGo.transform.m_Parent != null)
            {
                Vector3 wp = srcGo.transform.position; Quaternion wr = srcGo.transform.rotation;
                LinkParent(t, parent);
                t.position = wp;
                t.rotation = wr;
            }
            else LinkParent(t, parent);
            Refresh(root);
            return original is GameObject ? root : (Object)map[original];
        }

        static void LinkParent(Transform t, Transform parent)
        {
            if (parent == null) return;
            t.m_Parent = parent;
            parent.m_Children.Add(t);
            t.OnParentChanged();
        }

        static GameObject Shell(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) { go.transform.m_Parent = parent; parent.m_Children.Add(go.transform); }
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go;
                go.m_Components.Add(nc);
                Added(nc);
                map[c] = nc;
            }
            foreach (var ch in src.transform.m_Children) Shell(ch.gameObject, go.transform, map);
            return go;
        }

        static readonly Assembly s_StubAssembly = typeof(Object).Assembly;

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.DeclaringType.Assembly == s_StubAssembly;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f)) continue;
                    if (CopyValue(f.GetValue(src), map, out var v)) f.SetValue(dst, v);
                }
        }

        static bool CopyValue(object v, Dictionary<object, object> map, out object result)
        {
            result = v;
            // Null stays null in the clone, whereas Unity's serializer replaces a null field of a
            // plain serializable class with a new instance.
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (map.TryGetValue(v, out var mapped)) { result = mapped; return true; }
            if (v is Object) return true;
            var type = v.GetType();
            if (v is Array arr)
            {
                var na = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) if (CopyValue(arr.GetValue(i), map, out var e)) na.SetValue(e, i);
                result = na;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) nl.Add(CopyValue(e, map, out var ce) ? ce : null);
                result = nl;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && type.Namespace?.StartsWith("System") != true)
            {
                object copy;
                try { copy = Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(type); }
                // Recording the copy in map keeps a plain object that several fields point to
                // shared in the clone; Unity's default serialization gives each such field its own
                // copy.
                map[v] = copy;
                CopyFields(v, copy, map);
                result = copy;
                return true;
            }
            return false;
        }
    }
}
