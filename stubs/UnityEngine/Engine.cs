// Stand-in for the Unity engine's static services: Time, Debug, Screen, Input, PlayerPrefs,
// Resources, Application, and the attributes the scripts use. Values come from EngineHost.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
        internal static float s_FixedAccum;

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = fixedTime = s_FixedAccum = 0f;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>
        /// Always true in this stub, unlike Unity, where it is true only in the Editor and in
        /// development builds.
        /// </summary>
        public static bool isDebugBuild => true;
        static void Write(LogType type, object message)
        {
            string line = type == LogType.Log ? Convert.ToString(message) : type + ": " + message;
            EngineHost.Log.Add(line);
            if (type == LogType.Error || type == LogType.Exception) EngineHost.Errors.Add(line);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        /// <summary>
        /// The context object is ignored here; Unity uses it to point at the object the message
        /// came from in the Editor.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        public static void LogException(Exception exception, Object context) => Write(LogType.Exception, exception);
        /// <summary>
        /// Draws nothing in this stub; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static class Screen
    {
        internal static int s_Width = 1920, s_Height = 1080;
        /// <summary>
        /// Unity's Screen.safeArea can only be read; in this stub it can be set, and
        /// EngineHost.SetScreen or Reset clears what was set.
        /// </summary>
        internal static Rect? s_SafeArea;
        public static int width => s_Width;
        public static int height => s_Height;
        /// <summary>The whole screen unless the host sets a notch area.</summary>
        public static Rect safeArea { get => s_SafeArea ?? new Rect(0, 0, s_Width, s_Height); set => s_SafeArea = value; }
    }

    public static partial class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and EngineHost.Reset clears them, unlike Unity, which keeps
        /// PlayerPrefs on disk between runs.
        /// </summary>
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => s_Values[key] = value;
        public static void SetString(string key, string value) => s_Values[key] = value;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => s_Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => s_Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void DeleteKey(string key) => s_Values.Remove(key);
        public static void DeleteAll() => s_Values.Clear();
        /// <summary>Host side: every key written, with its value.</summary>
        public static IReadOnlyDictionary<string, object> All => s_Values;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        public static Object Load(string path) => s_Assets.TryGetValue(path, out var o) && Object.IsAlive(o) ? o : null;
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which frees the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { m_Done = true };
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        public bool isDone => m_Done;
        public event Action<AsyncOperation> completed;
        internal void Complete() { m_Done = true; completed?.Invoke(this); }
        internal override bool KeepWaiting => !m_Done;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
        Hungarian = 18
    }

    public static class Application
    {
        internal static SystemLanguage s_Language = SystemLanguage.English;
        internal static RuntimePlatform s_Platform = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage => s_Language;
        public static RuntimePlatform platform => s_Platform;
        public static bool isEditor => false;
        public static string dataPath => Folder("Data");
        public static string persistentDataPath => Folder("Persistent");
        public static string temporaryCachePath => Folder("Cache");
        public static string streamingAssetsPath => Folder("StreamingAssets");
        public static string version => "1.0";
        /// <summary>
        /// Only records the URL for the host to read; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => EngineHost.OpenedURLs.Add(url);
        static string Folder(string name)
        {
            var p = Path.Combine(EngineHost.DataFolder, name);
            Directory.CreateDirectory(p);
            return p;
        }
    }

    public sealed class SerializeField : Attribute { }
    public class PropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute { public readonly float height; public SpaceAttribute(float height) { this.height = height; } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
