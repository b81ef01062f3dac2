// Stand-in for Unity UI's graphics (UnityEngine.UI): Graphic, MaskableGraphic, Image, RawImage and
// Text, with the engine's Sprite and Font assets. Nothing is drawn: a graphic keeps what is set on
// it (the default UI material when none is set), takes the pointer where it is a raycast target,
// and SetNativeSize sizes it to its image.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

    /// <summary>A rectangle of a texture drawn as an image; rect is in the texture's pixels.</summary>
    public sealed class Sprite : Object
    {
        [SerializeField] internal Rect m_Rect;
        [SerializeField] internal Vector2 m_Pivot;
        [SerializeField] internal float m_PixelsPerUnit = 100f;
        [SerializeField] internal Vector4 m_Border;
        [SerializeField] internal Texture2D m_Texture;
        internal Sprite() { }

        /// <summary>A sprite of a rect of the texture; pivot is given in 0..1 of the rect.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
            => new Sprite { m_Texture = texture, m_Rect = rect, m_Pivot = Vector2.Scale(pivot, rect.size), m_PixelsPerUnit = pixelsPerUnit };

        public Texture2D texture => m_Texture;
        public Rect rect => m_Rect;
        public Vector2 pivot => m_Pivot;
        public float pixelsPerUnit => m_PixelsPerUnit;
        public Vector4 border => m_Border;
        public Bounds bounds => new Bounds((Vector3)((m_Rect.size * 0.5f - m_Pivot) / m_PixelsPerUnit), (Vector3)(m_Rect.size / m_PixelsPerUnit));
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public int fontSize { get; set; }
        public bool dynamic => true;
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>();
        [SerializeField] Material m_Material;
        static Material s_DefaultGraphicMaterial;

        public virtual Texture mainTexture => null;
        public static Material defaultGraphicMaterial =>
            s_DefaultGraphicMaterial ?? (s_DefaultGraphicMaterial = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" });
        public virtual Material defaultMaterial => defaultGraphicMaterial;
        /// <summary>The material set on the graphic, else the default UI material.</summary>
        public virtual Material material { get => m_Material != null ? m_Material : defaultMaterial; set => m_Material = value; }
        public int depth => -1;

        public virtual void SetNativeSize() { }
        public virtual void SetAllDirty() { }
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }

        /// <summary>Sizes the rect (anchors joined) to a size in canvas units.</summary>
        internal void SizeTo(Vector2 size)
        {
            var rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = size;
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable = true;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;
        [NonSerialized] Sprite m_OverrideSprite;
        public Type type = Type.Simple;
        public FillMethod fillMethod = FillMethod.Radial360;
        public int fillOrigin;
        public bool fillClockwise = true;
        public bool preserveAspect;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Sprite overrideSprite { get => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; set => m_OverrideSprite = value; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        public override Texture mainTexture => overrideSprite != null ? overrideSprite.texture : null;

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

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        [SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);
        public Texture texture { get => m_Texture; set => m_Texture = value; }
        public Rect uvRect { get => m_UVRect; set => m_UVRect = value; }
        public override Texture mainTexture => m_Texture;

        /// <summary>The texture's size times the part of it shown.</summary>
        public override void SetNativeSize()
        {
            if (m_Texture == null) return;
            SizeTo(new Vector2(Mathf.Round(m_Texture.width * m_UVRect.width), Mathf.Round(m_Texture.height * m_UVRect.height)));
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle = FontStyle.Normal;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public float lineSpacing = 1f;
        public bool supportRichText = true;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize = 10;
        public int resizeTextMaxSize = 40;
        public bool alignByGeometry;
        public HorizontalWrapMode horizontalOverflow = HorizontalWrapMode.Wrap;
        public VerticalWrapMode verticalOverflow = VerticalWrapMode.Truncate;

        /// <summary>Null is kept as the empty string, as in Unity.</summary>
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
    }
}
