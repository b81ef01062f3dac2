// Stand-in for the Unity engine's Camera: the main camera and the camera list, perspective and
// orthographic projections between world, viewport and screen (pixels of the camera's rect on the
// screen), rays through screen and viewport points. Nothing is drawn: each frame, after LateUpdate,
// the enabled cameras (by depth) send OnPostRender to the scripts on their GameObjects, where the
// scripts' GL calls are recorded. The stand-in's screen is the target texture of the last camera
// rendered that has one (the host or a test puts the pixels a frame shows there).
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        /// <summary>The part of the screen the camera draws into, in 0..1 of the screen.</summary>
        public Rect rect = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture;

        static Camera()
        {
            EngineHost.Rendering += RenderAll;
            EngineHost.Resetting += () => screen = null;
        }

        /// <summary>Host side: the stand-in's screen, the target of the last camera rendered with one (null before).</summary>
        public static RenderTexture screen { get; private set; }

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => allCameras.FirstOrDefault(c => c.CompareTag("MainCamera"));
        /// <summary>The enabled cameras of active objects, by depth.</summary>
        public static Camera[] allCameras => FindObjectsOfType<Camera>().Where(c => c.enabled).OrderBy(c => c.depth).ToArray();
        public static int allCamerasCount => allCameras.Length;

        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        public float aspect => pixelRect.height > 0 ? pixelRect.width / pixelRect.height : 1f;

        /// <summary>Half the view's height at distance 1 (perspective) or in world units (orthographic).</summary>
        float HalfHeight(float z) => orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;

        /// <summary>Viewport coordinates (0..1 across the camera's rect) and the distance in front of the camera (z).</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(local.z);
            return new Vector3(local.x / (h * aspect) * 0.5f + 0.5f, local.y / h * 0.5f + 0.5f, local.z);
        }

        /// <summary>The world point at viewport (x, y) and z units in front of the camera.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            var local = new Vector3((position.x * 2f - 1f) * h * aspect, (position.y * 2f - 1f) * h, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
        }

        /// <summary>Screen pixels (x, y) and the distance in front of the camera (z).</summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));

        /// <summary>A ray from the near plane through the viewport point (along forward when orthographic).</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            var origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(ScreenToViewportPoint(position));

        static void RenderAll()
        {
            GL.BeginFrame();
            foreach (var camera in allCameras)
            {
                if (camera.targetTexture != null) screen = camera.targetTexture;
                foreach (var mb in camera.gameObject.GetComponents<MonoBehaviour>())
                    if (mb.m_Started && mb.isActiveAndEnabled) EngineHost.CallMessage(mb, "OnPostRender", null, false);
            }
        }
    }
}
