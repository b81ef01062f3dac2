using System.Collections.Generic;
using DG.Tweening;
using TORVILOR.MODULE;
using UnityEngine;

namespace ContainerCoreMain
{
    /// <summary>
    /// Extension helpers shared by the panels: click wiring on UI objects, component lookup,
    /// collection checks and fitting an image into a box.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Scale a pressed object shrinks to when its click was wired with the press effect.
        /// </summary>
        private const float PRESS_SCALE = 0.9f;

        private const float PRESS_TIME = 0.1f;

        /// <summary>
        /// Calls onUp when the pointer is released after a press on the object. With isScaleOnPress
        /// the object shrinks while pressed and returns to its scale on release.
        /// </summary>
        public static void OnUpClick(this GameObject go, EventTriggerListener.PointerDelegate onUp, bool isScaleOnPress = false)
        {
            var listener = EventTriggerListener.Get(go);
            if (isScaleOnPress)
            {
                var scale = go.transform.localScale;
                listener.OnDown += (o, data) =>
                {
                    scale = o.transform.localScale;
                    o.transform.DOScale(scale * PRESS_SCALE, PRESS_TIME);
                };
                listener.OnUp += (o, data) => o.transform.DOScale(scale, PRESS_TIME);
            }

            listener.OnUp += onUp;
        }

        public static T GetOrAddComponent<T>(this Component component) where T : Component
        {
            var c = component.GetComponent<T>();
            if (c == null)
            {
                c = component.gameObject.AddComponent<T>();
            }

            return c;
        }

        /// <summary>
        /// False for null as well as for an empty collection.
        /// </summary>
        public static bool IsNotEmpty<T>(this ICollection<T> collection)
        {
            return collection != null && collection.Count > 0;
        }

        public static T GetRandom<T>(this IList<T> list)
        {
            return list[Random.Range(0, list.Count)];
        }

        /// <summary>
        /// The largest rect with the texture's proportions that fits a width x height box, times
        /// scale, centred in the box. isRotate fits the texture turned a quarter turn. For example,
        /// a 200x100 texture in a 450x300 box gives a 450x225 rect at (0, 37.5).
        /// </summary>
        public static Rect BestFit(this Texture tex, float width, float height, float scale = 1f, bool isRotate = false)
        {
            float w = isRotate ? tex.height : tex.width;
            float h = isRotate ? tex.width : tex.height;
            float fit = Mathf.Min(width / w, height / h) * scale;
            w *= fit;
            h *= fit;
            return new Rect((width - w) / 2f, (height - h) / 2f, w, h);
        }

        /// <summary>
        /// True when all four corners of the rect are on the screen: through the camera for a
        /// canvas drawn by a camera, through the root canvas's own space for an overlay canvas.
        /// </summary>
        public static bool IsFullyVisibleFrom(this RectTransform rectTransform, Camera camera)
        {
            var corners = new Vector3[4];
            rectTransform.GetWorldCorners(corners);
            var canvas = rectTransform.GetComponentInParent<Canvas>();
            var root = canvas != null ? canvas.rootCanvas : null;
            bool overlay = root != null && root.renderMode == RenderMode.ScreenSpaceOverlay;
            if (!overlay && camera == null)
            {
                return false;
            }

            foreach (var corner in corners)
            {
                Vector2 p;
                if (overlay)
                {
                    var rootRect = (RectTransform)root.transform;
                    p = ((Vector2)rootRect.InverseTransformPoint(corner) - rootRect.rect.min) * root.scaleFactor;
                }
                else
                {
                    p = camera.WorldToScreenPoint(corner);
                }

                if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
