/*
 * Glitter variant of the texture painter that draws every stroke twice: once with the glitter pen
 * onto the main render texture, and once with a separate mask pen onto a second texture. ClickDraw
 * stamps one brush at a point. Drawing interpolates stamps between the previous point and the
 * current one. Each pass copies its target into the clip texture, draws, and blits back through
 * the clip material. SetCurType must run first because it creates the mask pen.
 */
using System;
using UnityEngine;
namespace SkeletonPainter
{
    [Serializable]
    public class GlitterLinePainter : TexturePainter
    {
        private Material m_maskPen;
        /// <summary>
        /// Tiles the brush over the canvas, so a 512-wide canvas with a 128-wide source gives
        /// _TileX 4. _Canvas holds the left edge, a top edge offset by 200 times the local y, and
        /// the size.
        /// </summary>
        protected override void UpdateDrawingSate(Material mat, Rect rect)
        {
            mat.color = Color.white;
            if (m_sourceTex != null)
            {
                mat.SetFloat("_TileX", m_canvasSize.x / m_sourceTex.width);
                mat.SetFloat("_TileY", m_canvasSize.y / m_sourceTex.height);
            }
            mat.SetVector("_Rect", new Vector4(rect.x, rect.y, rect.width, rect.height));
            mat.SetVector("_Canvas", new Vector4(-m_canvasSize.x * 0.5f, m_canvasSize.y * 0.5f + transform.localPosition.y * 200 , m_canvasSize.x, m_canvasSize.y));
            mat.SetTexture("_BrushTex", m_sourceTex);
        }

        /// <summary>
        /// Sets the glitter shader before the base setup. It builds the alpha-blended mask pen from
        /// the plain line shader only once.
        /// </summary>
        protected override void SetCurType()
        {
            SetShader(Shader.Find("Painter/Draw Glitter Line Shader"));
            base.SetCurType();

            if (m_maskPen == null)
            {
                InitMat(ref m_maskPen, Shader.Find("Painter/Draw Line Shader"), m_penColor, UnityEngine.Rendering.BlendMode.SrcAlpha, UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha, 1, 0.01f);
                m_penMat.SetFloat("_BlendDst", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                m_penMat.SetFloat("_FactorA", 1);
                m_penMat.SetFloat("_BlendSrc", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            }

        }

        public override void ClickDraw(Vector3 screenPos, Camera camera = null)
        {
            // Nothing is drawn without a brush texture at the current index.
            if (m_penTexs == null || m_penTexs.Length <= m_penTexIndex || m_penTexs[m_penTexIndex] == null)
            {
                return;
            }
            if (camera == null)
            {
                camera = Camera.main;
            }
            // Only hits inside the 0..1 UV square draw. The UV is mapped to pixels with y pointing
            // down, so uv (0.5, 0.25) on a 400x400 canvas gives (200, 300).
            Vector3 uv = SpriteHitPoint2UV(camera.ScreenToWorldPoint(screenPos));
            if (new Rect(0, 0, 1, 1).Contains(uv))
            {
                Texture tex = m_penTexs[m_penTexIndex];
                screenPos = new Vector3(uv.x * m_canvasSize.x, (1 - uv.y) * m_canvasSize.y, 0);
                var width = tex.width * m_brushScale;
                var height = tex.height * m_brushScale;

                /*this will set our brush to the position where we clicked*/
                var rect = new Rect(screenPos.x - width * 0.5f, screenPos.y - height * 0.5f, width, height);
                m_uv.width = m_canvasSize.x;
                m_uv.height = m_canvasSize.y;
                // Draws only when Intersect reports that the brush rect overlaps the canvas-sized
                // rect.
                if (Intersect(ref rect, ref m_uv))
                {
                    GL.PushMatrix();
                    GL.LoadPixelMatrix(0, m_canvasSize.x, m_canvasSize.y, 0);

                    UpdateDrawingSate(m_penMat, rect);

                    Graphics.SetRenderTarget(m_clipRt);
                    Graphics.Blit(m_rt, m_clipRt);
                    Graphics.DrawTexture(rect, tex, m_penMat);
                    Graphics.Blit(m_clipRt, m_rt, m_clipMat);
                    Graphics.Blit(m_PMRt, m_clipRt);

                    // The mask color is MaskC or DMaskC, depending on m_drawParticle, for this
                    // stamp only, and is restored afterward.
                    Color color = m_maskPen.color;

                    if (m_drawParticle)
                    {
                        m_maskPen.color = MaskC;
                        Graphics.DrawTexture(rect, tex, m_maskPen);
                    }
                    else
                    {
                        m_maskPen.color = DMaskC;
                        Graphics.DrawTexture(rect, tex, m_maskPen);
                    }
                    m_maskPen.color = color;

                    Graphics.Blit(m_clipRt, m_PMRt, m_clipMat);
                    Graphics.SetRenderTarget(null);
                    GL.PopMatrix();
                }
            }
        }

        public override void Drawing(Vector3 screenPos, Camera camera = null, bool drawOutside = false)
        {
            if (m_penTexs == null || m_penTexs.Length <= m_penTexIndex || m_penTexs[m_penTexIndex] == null)
            {
                return;
            }
            if (m_penColors.Length < 1)
                m_penColors = new Color[] { Color.white };

            if (camera == null)
            {
                camera = Camera.main;
            }
            Vector3 uv = SpriteHitPoint2UV(camera.ScreenToWorldPoint(screenPos));

            screenPos = new Vector3(uv.x * m_canvasSize.x, (1 - uv.y) * m_canvasSize.y, 0);

            // The first call of a stroke only clears the rects and records the point, so nothing
            // is drawn until the second call.
            if (!m_isDrawing)
            {
                rects.Clear();
                m_isDrawing = true;
            }
            else
            {
                GL.PushMatrix();
                GL.LoadPixelMatrix(0, m_canvasSize.x, m_canvasSize.y, 0);
                Graphics.SetRenderTarget(m_clipRt);
                Graphics.Blit(m_rt, m_clipRt);
                LerpDraw(m_penTexs[m_penTexIndex], screenPos, m_prevMousePosition, drawOutside, m_penMat);
                Graphics.Blit(m_clipRt, m_rt, m_clipMat);

                Graphics.Blit(m_PMRt, m_clipRt);
                LerpDrawOfMask(m_penTexs[m_penTexIndex], m_maskPen, m_drawParticle);
                Graphics.Blit(m_clipRt, m_PMRt, m_clipMat);
                Graphics.SetRenderTarget(null);
                GL.PopMatrix();
            }
            // This canvas-space point becomes the start of the next segment.
            m_prevMousePosition = screenPos;
        }
    }
}
