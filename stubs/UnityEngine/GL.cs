// Stand-in for the Unity engine's immediate-mode drawing (GL) and editor gizmos. Nothing is drawn:
// GL keeps the vertices given between Begin and End since the cameras last rendered, so the host
// can see what a frame drew. Colours and the model-view matrices are not kept; the pixel matrix
// (LoadPixelMatrix, pushed and popped) maps Graphics.DrawTexture's rects onto the active target,
// and Clear fills the active target. Gizmos do nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GL
    {
        public const int TRIANGLES = 4;
        static readonly List<Vector3> s_Vertices = new List<Vector3>();
        static bool s_Open;
        /// <summary>The pixel matrix as (left, right, bottom, top); null: the target's own pixels, y up.</summary>
        static Vector4? s_Pixel;
        static readonly Stack<Vector4?> s_Stack = new Stack<Vector4?>();

        static GL() { EngineHost.Resetting += () => { BeginFrame(); s_Pixel = null; s_Stack.Clear(); }; }

        /// <summary>Host side: the vertices drawn since the cameras last began rendering (the last frame's drawing).</summary>
        public static IReadOnlyList<Vector3> DrawnVertices => s_Vertices;

        internal static void BeginFrame() { s_Vertices.Clear(); s_Open = false; }

        public static void PushMatrix() => s_Stack.Push(s_Pixel);
        public static void PopMatrix() { if (s_Stack.Count > 0) s_Pixel = s_Stack.Pop(); }
        public static void LoadPixelMatrix(float left, float right, float bottom, float top) => s_Pixel = new Vector4(left, right, bottom, top);

        /// <summary>Fills the active render target with the colour (the screen keeps nothing).</summary>
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor, float depth = 1f)
        {
            if (clearColor && RenderTexture.active != null) RenderTexture.active.Fill(backgroundColor);
        }

        /// <summary>A rect in the pixel matrix's coordinates as pixels of the target (from the bottom left).</summary>
        internal static Rect ToTargetPixels(Rect r, RenderTexture target)
        {
            if (s_Pixel == null) return r;
            var m = s_Pixel.Value;
            float ax = (r.xMin - m.x) / (m.y - m.x) * target.width, bx = (r.xMax - m.x) / (m.y - m.x) * target.width;
            float ay = (r.yMin - m.z) / (m.w - m.z) * target.height, by = (r.yMax - m.z) / (m.w - m.z) * target.height;
            return Rect.MinMaxRect(Mathf.Min(ax, bx), Mathf.Min(ay, by), Mathf.Max(ax, bx), Mathf.Max(ay, by));
        }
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
