/*
 * Each LerpDraw call places at most one stamp, at the current pointer position, without filling
 * the gap from the previous point. When m_penColors holds more than one colour, each stamp moves
 * the pen colour toward the current entry and steps through the list over time. Each distinct
 * stamp rect is added to rects.
 */
using UnityEngine;

namespace SkeletonPainter
{
    [System.Serializable]
    public class SprayPainter : TexturePainter
    {
        private Rect m_preRect;
        private int m_colorfulIndex;
        private float m_colorfulTime;

        public override Color[] PenColors
        {
            get { return base.PenColors; }
            set
            {
                base.PenColors = value;
                // A new colour list restarts the cycle at its first colour.
                m_colorfulIndex = 0;
                m_colorfulTime = 0;
            }
        }

        protected override void LerpDraw(Texture penTex, Vector3 current, Vector3 prev, bool drawOutside, Material mat)
        {
            Vector2 pos;

            float width = penTex.width * m_brushScale;
            float height = penTex.height * m_brushScale;
            m_uv.width = m_canvasSize.x;
            m_uv.height = m_canvasSize.y;

            pos.x = current.x;
            pos.y = current.y;

            Rect rect = new Rect(pos.x - width * .5f, pos.y - height * .5f, width, height);

            if (drawOutside || Intersect(ref m_uv, ref rect))
            {
                UpdateDrawingSate(m_penMat, rect);

                Graphics.DrawTexture(rect, penTex, mat);

                // Holding still produces the same rect on each call; it is painted again but
                // recorded only once.
                if (!m_preRect.Equals(rect))
                {
                    rects.Add(rect);
                    m_preRect = rect;
                }
            }
        }

        protected override void UpdateDrawingSate(Material mat, Rect rect)
        {
            if (m_penColors.Length > 1)
            {
                Color col = m_penColors[m_colorfulIndex];

                // The timer advances per stamp: with m_changeRate 2 at 60 frames a second, each
                // call adds about 0.033, so about 30 calls pass before the next colour, and the
                // cycle wraps after the last.
                m_penColor = Color.Lerp(m_penColor, col, Time.deltaTime * m_changeRate);

                m_colorfulTime += Time.deltaTime * m_changeRate;

                if (m_colorfulTime > 1)
                {
                    m_colorfulTime = 0;
                    m_colorfulIndex++;

                    if (m_colorfulIndex >= m_penColors.Length)
                    {
                        m_colorfulIndex = 0;
                    }
                }
            }

            mat.color = m_penColor;
        }

        protected override void SetCurType()
        {
            SetShader(Shader.Find("Painter/Draw Line Shader"));
            // Seeds the pen with the first colour so the cycle starts from it.
            if (m_penColors != null && m_penColors.Length > 0) m_penColor = m_penColors[0];
            base.SetCurType();
        }
    }
}
