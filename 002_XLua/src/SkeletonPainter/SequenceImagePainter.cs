/*
 * Paints strokes as a sequence of brush images picked at random from m_penTexs. A click resets the
 * drag distance, picks a random image, and stamps it on m_rt and on m_PMRt the way
 * ScribblePainter's ClickDraw does. The LerpDraw override stamps only where the accumulated drag
 * reaches m_changeRate, each time picking an image that differs from the last one when more than
 * one exists. UpdateDrawingSate is empty, so the materials keep the state SetCurType gives them.
 */
using UnityEngine;

namespace SkeletonPainter
{
    [System.Serializable]
    public class SequenceImagePainter : TexturePainter
    {
        private float dragLength;
        /// <summary>
        /// Starts at -1, which no pick can equal, so the first reroll in LerpDraw is never
        /// rejected.
        /// </summary>
        private int preIndex = -1;
        private Material m_maskPen;//当为粒子画笔的时候使用


        public override void ClickDraw(Vector3 screenPos, Camera camera = null)
        {
            // With m_penTexIndex at 0, an empty array returns here.
            if (m_penTexs == null || m_penTexs.Length <= m_penTexIndex) return;
            if (camera == null) camera = Camera.main;
            Vector3 uvPos = SpriteHitPoint2UV(camera.ScreenToWorldPoint(screenPos));
            if (new Rect(0, 0, 1, 1).Contains(uvPos))
            {
                // A click starts a fresh drag distance and picks a brush from 0 to Length - 1. The
                // pick is also recorded, so the first swap in LerpDraw avoids it.
                dragLength = 0f;
                //换笔刷纹理
                int randNum = Random.Range(0, m_penTexs.Length);
                Texture texture = m_penTexs[randNum];
                preIndex = randNum;
                m_penTexIndex = randNum;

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
                    Graphics.SetRenderTarget(m_clipRt);
                    Graphics.Blit(m_rt, m_clipRt);

                    Graphics.DrawTexture(rect, texture, m_penMat);

                    Graphics.Blit(m_clipRt, m_rt, m_clipMat);

                    Graphics.Blit(m_PMRt, m_clipRt);

                    Color orig = m_maskPen.color;
                    if (m_drawParticle)
                    {
                        m_maskPen.color = MaskC;
                        Graphics.DrawTexture(rect, texture, m_maskPen);
                    }
                    else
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

        protected override void LerpDraw(Texture penTex, Vector3 current, Vector3 prev, bool drawOutside, Material mat)
        {
            // A zero delta, as when the pointer has not moved, draws nothing and adds nothing to
            // dragLength.
            float delta = Vector2.Distance(current, prev);

            if (delta > 0f)
            {
                Vector2 pos;

                float width = penTex.width * m_brushScale;
                float height = penTex.height * m_brushScale;
                // Sample points along the segment are lerpStep apart: a 40 by 60 brush with a damp
                // of 0.25 is checked every 10 pixels.
                float lerpStep = Mathf.Min(width, height) * m_drawLerpDamp;

                m_uv.width = m_canvasSize.x;
                m_uv.height = m_canvasSize.y;

                // dragLength runs from the last stamp to current, and step i lies delta - i before
                // current, so a stamp comes once per change rate of drag; for example, a change
                // rate of 50, 30 carried and a drag of 60 stamp 20 along and carry 40.
                dragLength += delta;

                for (float i = 0f; i < delta; i += lerpStep)
                {
                    // Stamps fall only here, where the carried distance reaches m_changeRate, so a
                    // drag shorter than the change rate paints nothing new.
                    if (dragLength - (delta - i) >= m_changeRate)
                    {
                        dragLength = delta - i;
                        //换笔刷纹理
                        int randNum;
                        // Rerolls until the pick differs from the last frame.
                        do
                        {
                            randNum = Random.Range(0, m_penTexs.Length);
                        } while (randNum == preIndex && m_penTexs.Length > 1);
                        penTex = m_penTexs[randNum];
                        preIndex = randNum;
                        m_penTexIndex = randNum;

                        // Recomputed because the newly picked texture may have a different size.
                        width = penTex.width * m_brushScale;
                        height = penTex.height * m_brushScale;

                        // fraction is how far along the segment; for example, step 10 of a delta of
                        // 40 gives a stamp a quarter of the way from prev to current.
                        float fraction = i / delta;
                        float dx = current.x - prev.x;																												// 算出差值的x偏移
                        float dy = current.y - prev.y;																												// 算出差值的y偏移
                        pos.x = prev.x + (dx * fraction);																												// 算出这次渲染的x位置
                        pos.y = prev.y + (dy * fraction);																												// 算出这次渲染的y位置
                        Rect rect = new Rect(pos.x - width * .5f, pos.y - height * .5f, width, height);

                        if (drawOutside || Intersect(ref m_uv, ref rect))
                        {
                            // UpdateDrawingSate is empty in this class, so mat keeps the state
                            // SetCurType gave it.
                            UpdateDrawingSate(m_penMat, rect);
                            Graphics.DrawTexture(rect, penTex, mat);

                            rects.Add(rect);
                        }
                    }
                }
            }
        }

        protected override void SetCurType()
        {
            SetShader(Shader.Find("Painter/Draw Image Line Shader"));
            base.SetCurType();

            // The mask material and the blend floats on m_penMat are set only once, while
            // m_maskPen is still null.
            if (m_maskPen == null)
            {
                InitMat(ref m_maskPen, Shader.Find("Painter/Draw Line Shader"), m_penColor, UnityEngine.Rendering.BlendMode.SrcAlpha, UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha,1,0.01f);
                m_penMat.SetFloat("_BlendDst", (float)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                m_penMat.SetFloat("_FactorA", 1);
                m_penMat.SetFloat("_BlendSrc", (float)UnityEngine.Rendering.BlendMode.SrcAlpha);
            }
        }

        /// <summary>
        /// Left empty so that each stamp uses the material state unchanged.
        /// </summary>
        protected override void UpdateDrawingSate(Material mat, Rect rect)
        {
            
        }
    }
}
