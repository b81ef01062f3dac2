// Stand-in for DOTween's ease functions (DG.Tweening.Core.Easing): the standard easing equations.
using UnityEngine;

namespace DG.Tweening.Core.Easing
{
    public static class EaseManager
    {
        const float HalfPi = Mathf.PI * 0.5f, TwoPi = Mathf.PI * 2f;

        /// <summary>The eased factor (0 at the start, 1 at the end) at a time within a duration.</summary>
        public static float Evaluate(Ease easeType, float time, float duration, float overshootOrAmplitude, float period)
        {
            if (duration <= 0f) return 1f;
            float t = Mathf.Clamp01(time / duration), s = overshootOrAmplitude;
            switch (easeType)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * HalfPi);
                case Ease.OutSine: return Mathf.Sin(t * HalfPi);
                case Ease.InOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.Unset:
                case Ease.OutQuad: return -t * (t - 2f);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -2f * t * t + 4f * t - 1f;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: { float u = t - 1f; return u * u * u + 1f; }
                case Ease.InOutCubic: { if (t < 0.5f) return 4f * t * t * t; float u = t - 1f; return 4f * u * u * u + 1f; }
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: { float u = t - 1f; return 1f - u * u * u * u; }
                case Ease.InOutQuart: { if (t < 0.5f) return 8f * t * t * t * t; float u = t - 1f; return 1f - 8f * u * u * u * u; }
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: { float u = t - 1f; return u * u * u * u * u + 1f; }
                case Ease.InOutQuint: { if (t < 0.5f) return 16f * t * t * t * t * t; float u = t - 1f; return 16f * u * u * u * u * u + 1f; }
                case Ease.InExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
                case Ease.InOutExpo:
                    if (t <= 0f || t >= 1f) return t;
                    return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
                case Ease.InCirc: return 1f - Mathf.Sqrt(1f - t * t);
                case Ease.OutCirc: { float u = t - 1f; return Mathf.Sqrt(1f - u * u); }
                case Ease.InOutCirc:
                    return t < 0.5f ? 0.5f * (1f - Mathf.Sqrt(1f - 4f * t * t)) : 0.5f * (Mathf.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f);
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
                case Ease.InOutBack:
                {
                    float s2 = s * 1.525f;
                    if (t < 0.5f) { float u = 2f * t; return 0.5f * u * u * ((s2 + 1f) * u - s2); }
                    float v = 2f * t - 2f;
                    return 0.5f * (v * v * ((s2 + 1f) * v + s2) + 2f);
                }
                case Ease.InElastic: return 1f - Elastic(1f - t, s, period);
                case Ease.OutElastic: return Elastic(t, s, period);
                case Ease.InOutElastic:
                    return t < 0.5f ? 0.5f * (1f - Elastic(1f - 2f * t, s, period)) : 0.5f * (1f + Elastic(2f * t - 1f, s, period));
                case Ease.InBounce: return 1f - Bounce(1f - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce: return t < 0.5f ? 0.5f * (1f - Bounce(1f - 2f * t)) : 0.5f * Bounce(2f * t - 1f) + 0.5f;
                case Ease.INTERNAL_Zero: return 1f;
                // Any ease without a case here falls back to the linear factor, whereas DOTween
                // evaluates its Flash eases and custom curves with their own functions.
                default: return t;
            }
        }

        /// <summary>Out-elastic: overshoots and settles with the given amplitude (at least 1) and period (0.3 by default).</summary>
        static float Elastic(float t, float amplitude, float period)
        {
            if (t <= 0f || t >= 1f) return t;
            if (period <= 0f) period = 0.3f;
            float a = Mathf.Max(1f, amplitude);
            float s = period / TwoPi * Mathf.Asin(1f / a);
            return a * Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - s) * TwoPi / period) + 1f;
        }

        static float Bounce(float t)
        {
            if (t < 1f / 2.75f) return 7.5625f * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
