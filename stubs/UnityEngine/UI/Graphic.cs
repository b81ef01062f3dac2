// Stand-in for Unity UI's graphics (UnityEngine.UI): Graphic, Image, RawImage and Text, with the
// engine's Sprite and Font assets. Nothing is drawn: a graphic keeps what is set on it (the
// default UI material when none is set), takes the pointer where it is a raycast target, and
// SetNativeSize sizes it to its image.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

    /// <summary>A rectangle of a texture drawn as an image; rect is in the texture's pixels.</summary>
    public sealed class Sprite : Object
    {
        [SerializeField] internal Rect m_Rect;
        [SerializeField] internal float m_PixelsPerUnit = 100f;
        internal Sprite() { }

        /// <summary>A sprite of a rect of the texture (only the rect and pixels per unit are kept).</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
            => new Sprite { m_Rect = rect, m_PixelsPerUnit = pixelsPerUnit };

        public Rect rect => m_Rect;
        public float pixelsPerUnit => m_PixelsPerUnit;
    }

    public sealed class Font : Object
    {
        public Font(string name) { this.name = name; }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();
        [SerializeField] Material m_Material;
        static Material s_DefaultGraphicMaterial;

        public static Material defaultGraphicMaterial =>
            s_DefaultGraphicMaterial ?? (s_DefaultGraphicMaterial = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" });
        public virtual Material defaultMaterial => defaultGraphicMaterial;
        /// <summary>The material set on the graphic, else the default UI material.</summary>
        public virtual Material material { get => m_Material != null ? m_Material : defaultMaterial; set => m_Material = value; }

        public virtual void SetNativeSize() { }

        /// <summary>Sizes the rect (anchors joined) to a size in canvas units.</summary>
        internal void SizeTo(Vector2 size)
        {
            var rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = size;
        }
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite m_Sprite;
        [NonSerialized] Sprite m_OverrideSprite;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Sprite overrideSprite { get => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; set => m_OverrideSprite = value; }

        /// <summary>The sprite's pixel size, scaled by the canvas's reference pixels per unit over the sprite's.</summary>
        public override void SetNativeSize()
        {
            var s = overrideSprite;
            if (s == null) return;
            var c = canvas;
            float ppu = s.pixelsPerUnit / (c != null ? c.referencePixelsPerUnit : 100f);
            SizeTo(s.rect.size / ppu);
        }
    }

    public class RawImage : Graphic
    {
        [SerializeField] Texture m_Texture;
        [SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);
        public Texture texture { get => m_Texture; set => m_Texture = value; }

        /// <summary>The texture's size times the part of it shown.</summary>
        public override void SetNativeSize()
        {
            if (m_Texture == null) return;
            SizeTo(new Vector2(Mathf.Round(m_Texture.width * m_UVRect.width), Mathf.Round(m_Texture.height * m_UVRect.height)));
        }
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = "";
        public Font font;
        public int fontSize = 14;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public float lineSpacing = 1f;

        /// <summary>Null is kept as the empty string, as in Unity.</summary>
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
    }
}
