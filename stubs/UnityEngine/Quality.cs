// Stand-in for the Unity engine's QualitySettings and SystemInfo, and the UnityEngine.Rendering
// enums the scripts name. The stand-in has the three quality levels of a mobile project
// (0 Low, 1 Medium, 2 High), at High unless the host sets another.
namespace UnityEngine
{
    public static class QualitySettings
    {
        const int HighestLevel = 2;
        static int s_Level = HighestLevel;

        static QualitySettings()
        {
            EngineHost.Resetting += () => s_Level = HighestLevel;
        }

        public static int GetQualityLevel() => s_Level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => s_Level = Mathf.Clamp(index, 0, HighestLevel);
    }

    public static class SystemInfo
    {
        /// <summary>A phone's graphics API.</summary>
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.OpenGLES3;
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode { Zero = 0, One = 1, DstColor = 2, SrcColor = 3, OneMinusDstColor = 4, SrcAlpha = 5, OneMinusSrcColor = 6, DstAlpha = 7, OneMinusDstAlpha = 8, SrcAlphaSaturate = 9, OneMinusSrcAlpha = 10 }
    public enum CullMode { Off = 0, Front = 1, Back = 2 }
    public enum GraphicsDeviceType { Direct3D11 = 2, OpenGLES3 = 11, Metal = 16, Direct3D12 = 18, Vulkan = 21 }
}
