/*
 * Stamps brush textures through a scribble shader that samples m_sourceTex, painting into m_rt
 * and, with a mask pen, into m_PMRt. Each paint step copies a target into m_clipRt, draws there,
 * and blits the result back through m_clipMat, first for m_rt and then for m_PMRt. SetCurType has
 * to run before drawing, since it configures m_penMat and sets up m_maskPen through InitMat.
 * ClickDraw places one stamp. Drawing paints nothing on a stroke's first call, then joins each new
 * point to the last through LerpDraw and LerpDrawOfMask.
 */
using UnityEngine;

namespace SkeletonPainter
{
    [System.Serializable]
    public class ScribblePainter : TexturePainter
    {
        private Material m_maskPen;//当为粒子画笔的时候使用

        protected override void UpdateDrawingSate(Material mat, Rect rect)
        {
            if (m_sourceTex == null) return;
            mat.color = Color.white;

            // The canvas to source ratio is clamped at 1: a 512 wide canvas over a 1024 source
            // gives 0.5, while over a 256 source the ratio of 2 clamps to 1.
            float x = m_canvasSize.x / m_sourceTex.width;
            float y = m_canvasSize.y / m_sourceTex.height;
            m_penMat.SetVector("_SourceTexSize", new Vector4(x > 1 ? 1 : x, y > 1 ? 1 : y));
			mat.SetVector("_Rect", new Vector4(rect.x, rect.y, rect.width, rect.height));
            // For an 800 by 600 canvas with localPosition.y 0.5, _Canvas becomes (-400, 400, 800,
            // 600).
            mat.SetVector("_Canvas", new Vector4(-m_canvasSize.x * .5f, m_canvasSize.y * .5f + transform.localPosition.y*200f, m_canvasSize.x, m_canvasSize.y));
        }

        protected override void SetCurType()
        {
            SetShader(Shader.Find("Painter/Scribble Shader"));
            base.SetCurType();

            InitMat(ref m_penMat, m_paintShader, m_canvasColor, UnityEngine.Rendering.BlendMode.SrcAlpha, UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha, 1, 0f);
            m_penMat.SetTexture("_SourceTex", m_sourceTex);
            m_penMat.SetTexture("_MainTex", m_rt);

            if (m_sourceTex)
            {
                float x = m_canvasSize.x / m_sourceTex.width;
                float y = m_canvasSize.y / m_sourceTex.height;
                m_penMat.SetVector("_SourceTexSize", new Vector4(x > 1 ? 1 : x, y > 1 ? 1 : y));
            }



            // The mask material and the blend floats on m_penMat are set only on the first call,
            // while m_maskPen is still null.
            if (m_maskPen == null)
            {
                InitMat(ref m_maskPen, Shader.Find("Painter/Draw Line Shader"), m_penColor, UnityEngine.Rendering.BlendMode.SrcAlpha, UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha, 1,0.01f);
                m_penMat.SetFloat("_BlendDst", (float)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                m_penMat.SetFloat("_FactorA", 1);
                m_penMat.SetFloat("_BlendSrc", (float)UnityEngine.Rendering.BlendMode.SrcAlpha);
            }
        }

        public override void ClickDraw(Vector3 screenPos, Camera camera = null)
        {
            // Returns without drawing when there is no brush texture at m_penTexIndex, including
            // when the array is null or empty.
            if (m_penTexs == null || m_penTexs.Length <= m_penTexIndex || m_penTexs[m_penTexIndex] == null) return;
            if (camera == null) camera = Camera.main;
            Vector3 uvPos = SpriteHitPoint2UV(camera.ScreenToWorldPoint(screenPos));
            if (new Rect(0, 0, 1, 1).Contains(uvPos))
            {
                var texture = m_penTexs[m_penTexIndex];
                // Converts UV to canvas pixels with y flipped to match the top-down pixel matrix:
                // uv (0.25, 0.75) on 800 by 600 gives (200, 150), and a 64 pixel brush at scale
                // 0.5 then gives a 32 by 32 rect at (184, 134).
                screenPos = new Vector3(uvPos.x * m_canvasSize.x, (1 - uvPos.y) * m_canvasSize.y);

                float width = texture.width * m_brushScale;
                float height = texture.height * m_brushScale;

                Rect rect = new Rect(screenPos.x - width * .5f, screenPos.y - height * .5f, width, height);

                m_uv.width = m_canvasSize.x;
                m_uv.height = m_canvasSize.y;
                if (Intersect(ref rect, ref m_uv))
                {
                    GL.PushMatrix();
                    GL.LoadPixelMatrix(0, m_canvasSize.x, m_canvasSize.y, 0);

                    UpdateDrawingSate(m_penMat, rect);
                    // Copies m_rt into m_clipRt, stamps there, and blits back through m_clipMat;
                    // the same copy, stamp and blit-back then repeats for m_PMRt with the mask
                    // pen.
                    Graphics.SetRenderTarget(m_clipRt);
                    Graphics.Blit(m_rt, m_clipRt);

                    Graphics.DrawTexture(rect, texture, m_penMat);

                    Graphics.Blit(m_clipRt, m_rt, m_clipMat);

                    Graphics.Blit(m_PMRt, m_clipRt);

                    // The mask colour is swapped only for this stamp and restored after it, so the
                    // material keeps its own colour.
                    Color orig = m_maskPen.color;
                    if (m_drawParticle)
                    {
                        m_maskPen.color = MaskC;
                        Graphics.DrawTexture(rect, texture, m_maskPen);
                    }else
                    {
                        m_maskPen.color = DMaskC;
                        Graphics.DrawTexture(rect, texture, m_maskPen);
                    }
                    
                    m_maskPen.color = orig;

                    Graphics.Blit(m_clipRt, m_PMRt, m_clipMat);

                    Graphics.SetRenderTarget(null);

                    GL.PopMatrix();
                    rects.Add(rect);
                }
            }
        }

        public override void Drawing(Vector3 screenPos , Camera camera = null, bool drawOutside = false)
        {
            if (m_penTexs == null || m_penTexs.Length <= m_penTexIndex || m_penTexs[m_penTexIndex] == null) return;
            // An empty colour list is replaced with white, so later colour reads find an entry.
            if (m_penColors.Length < 1) m_penColors = new Color[] { Color.white };
            if (camera == null) camera = Camera.main;
            Vector3 uvPos = SpriteHitPoint2UV(camera.ScreenToWorldPoint(screenPos));
            screenPos = new Vector3(uvPos.x * m_canvasSize.x, (1 - uvPos.y) * m_canvasSize.y);
            // The first call of a stroke only clears rects and marks drawing. Painting starts with
            // the next call, from the point stored below.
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

            // Stored in canvas pixels, the same space LerpDraw receives as current.
            m_prevMousePosition = screenPos;
        }
    }
}
