/*
 * Fills the whole painting target with the pen colour instead of tracing strokes. Each click or
 * drag refreshes the colour texture and the mask texture through the clip material, and the
 * pointer position is never read.
 */
using UnityEngine;
using System;
using DG.Tweening;

namespace SkeletonPainter
{
    /// <summary>
    /// 填充区域上色工具
    /// </summary>
    [Serializable]
    public class BucketPainter : TexturePainter
    {
        /// <summary>
        /// 点击画画
        /// </summary>
        public override void ClickDraw(Vector3 screenPos, Camera camera = null)
        {
            Graphics.SetRenderTarget(m_clipRt);
            Graphics.Blit(m_rt, m_clipRt);
            // The clip buffer is cleared to the pen colour, then blitted into m_rt through
            // m_clipMat.
            GL.Clear(false, true, m_penColor);
            Graphics.Blit(m_clipRt, m_rt, m_clipMat);
            Graphics.Blit(m_PMRt, m_clipRt);
            // The mask texture gets the same passes, cleared to MaskC when m_drawParticle is set
            // and to DMaskC otherwise.
            GL.Clear(false, true, m_drawParticle? MaskC:DMaskC);
            Graphics.Blit(m_clipRt, m_PMRt, m_clipMat);
            // Restores the default render target after the passes.
            Graphics.SetRenderTarget(null);
        }

        /// <summary>
        /// Runs the same passes as ClickDraw, so each drag call repeats the fill.
        /// </summary>
        public override void Drawing(Vector3 screenPos, Camera camera = null, bool drawOutside = false)
        {
            Graphics.SetRenderTarget(m_clipRt);
            Graphics.Blit(m_rt, m_clipRt);
            GL.Clear(false, true, m_penColor);
            Graphics.Blit(m_clipRt, m_rt, m_clipMat);
            Graphics.Blit(m_PMRt, m_clipRt);
            GL.Clear(false, true, m_drawParticle ? MaskC : DMaskC);
            Graphics.Blit(m_clipRt, m_PMRt, m_clipMat);
            Graphics.SetRenderTarget(null);
        }

        protected override void UpdateDrawingSate(Material mat, Rect rect)
        {
            // Only the pen colour is passed on; rect is not read.
            mat.color = m_penColor;
        }

        protected override void SetCurType()
        {
            // Looks up the shader by name before the base setup runs.
            SetShader(Shader.Find("Painter/Draw Line Shader"));
            base.SetCurType();
        }
    }
}
