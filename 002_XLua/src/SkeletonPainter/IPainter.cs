/*
 * Declares the state a skeleton texture painter exposes: canvas size, color and shaders, sorting
 * layer and order, render textures, pen colors and textures, mask and source textures, brush and
 * interpolation values, and particle settings.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace SkeletonPainter
{
    public interface IPainter
    {
        /// <summary>
        /// Typed as the concrete TexturePainter, so callers holding only the interface can reach
        /// that class's members.
        /// </summary>
        TexturePainter SelfComponent { get; }
        string          SortingLayerName { get; set; }
        int             SortingOrder { get; set; }
        Vector2         CanvasSize { get; set; }
        Color           CanvasColor { get; set; }
        Shader          PaintShader { get; set; }
        Shader          CanvasShader { get; set; }
        CullMode        CullMode { get; set; } 
        RenderTexture   Rt { get; set; }
        Material        CanvasMat { get; set; }
        Color[]         PenColors { get; set; }
        Texture[]       PenTexs { get; set; }
        Texture         MaskTex { get; set; }
        Texture         SourceTex { get; set; }
        /// <summary>
        /// This enum type is nested in TexturePainter, which ties the interface to that class.
        /// </summary>
        TexturePainter.IgnoreReferenceColorType IgnoreReferenceColor { get; set; }
        float           BrushScale { get; set; }
        float           DrawLerpDamp { get; set; }
        float           ChangeRate { get; set; }
        bool            DrawParticle { get; set; }
        RenderTexture   PMRt { get; set; }
        SpineParticleSetting ParticleSetting { get; set; }
        bool            IsAutoInit { get; set; }
    }
}
