/*
 * Plain line painter whose pen color, when several colors are set, moves toward each color in turn
 * over time.
 */
using System;
using UnityEngine;

namespace SkeletonPainter
{
    [Serializable]
    public class LinePainter : TexturePainter
    {
        private int m_colorfulIndex;

        private float m_colorfulTime;

        /// <summary>
        /// Setting new colors restarts the cycle at the first one.
        /// </summary>
        public override Color[] PenColors { 
            get => base.PenColors; 
            set
            {
                base.PenColors = value;
                m_colorfulIndex = 0;
                m_colorfulTime = 0;
            }
        }

        protected override void UpdateDrawingSate(Material mat, Rect rect)
        {
            // The pen moves toward the target by deltaTime times the rate. When those steps add up
            // past 1, the target advances and wraps around. For example, a rate of 0.5 with 0.5 s
            // frames adds 0.25 per call and moves on at the fifth call.
            if (m_penColors.Length > 1)
            {
                Color nextColor = m_penColors[m_colorfulIndex];
                m_penColor = Color.Lerp(m_penColor, nextColor, Time.deltaTime * m_changeRate);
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
            // The pen starts at the first color before the base setup runs.
            if (m_penColors != null && m_penColors.Length > 0)
            {
                m_penColor = m_penColors[0];
            }
            base.SetCurType();
        }
    }
}
