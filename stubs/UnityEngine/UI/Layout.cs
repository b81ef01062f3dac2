// Stand-in for Unity UI's canvas scaler (UnityEngine.UI): it gives the canvas its scale factor for
// the screen as Unity computes it.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }

        public ScaleMode uiScaleMode = ScaleMode.ConstantPixelSize;
        public Vector2 referenceResolution = new Vector2(800f, 600f);
        public ScreenMatchMode screenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [Range(0f, 1f)] public float matchWidthOrHeight;
        public float scaleFactor = 1f;

        /// <summary>The canvas scale for a screen size: matched in log space between width and height, or expand/shrink.</summary>
        internal float ScaleFor(float width, float height)
        {
            if (uiScaleMode != ScaleMode.ScaleWithScreenSize) return scaleFactor;
            float sx = width / referenceResolution.x, sy = height / referenceResolution.y;
            switch (screenMatchMode)
            {
                case ScreenMatchMode.Expand: return Mathf.Min(sx, sy);
                case ScreenMatchMode.Shrink: return Mathf.Max(sx, sy);
                default:
                    float log = Mathf.Lerp(Mathf.Log(sx, 2f), Mathf.Log(sy, 2f), matchWidthOrHeight);
                    return Mathf.Pow(2f, log);
            }
        }
    }
}
