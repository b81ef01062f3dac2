// Stand-in for the Unity engine's immediate-mode drawing (GL) and editor gizmos. Nothing is drawn:
// GL keeps the vertices given between Begin and End since the cameras last rendered, so the host
// can see what a frame drew. Matrices and colours are not kept. Gizmos do nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GL
    {
        public const int TRIANGLES = 4;
        static readonly List<Vector3> s_Vertices = new List<Vector3>();
        static bool s_Open;

        static GL() { EngineHost.Resetting += BeginFrame; }

        /// <summary>Host side: the vertices drawn since the cameras last began rendering (the last frame's drawing).</summary>
        public static IReadOnlyList<Vector3> DrawnVertices => s_Vertices;

        internal static void BeginFrame() { s_Vertices.Clear(); s_Open = false; }

        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Begin(int mode) => s_Open = true;
        public static void End() => s_Open = false;
        public static void Color(Color c) { }
        public static void Vertex3(float x, float y, float z) { if (s_Open) s_Vertices.Add(new Vector3(x, y, z)); }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
