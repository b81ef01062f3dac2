// Stand-in for DOTween's value plugins (DG.Tweening.Plugins.Core): how each kind of value is read
// at the start, how far it changes and what it is at an eased factor, with the options (axis
// constraint, snapping, alpha only) applied. The path plugin moves through points (the shakes).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins.Core
{
    /// <summary>
    /// DOTween's plugins also have Reset, SetFrom, SetRelativeEndValue and GetSpeedBasedDuration,
    /// and their EvaluateAndApply writes the value through the setter itself. Here Evaluate only
    /// returns the value, TweenerCore.ApplyFactor hands it to the setter, and relative, from and
    /// speed-based tweens are not handled.
    /// </summary>
    public abstract class ABSTweenPlugin<T1, T2, TPlugOptions> where TPlugOptions : struct, IPlugOptions
    {
        public abstract T2 ConvertToStartValue(TweenerCore<T1, T2, TPlugOptions> t, T1 value);
        public abstract void SetChangeValue(TweenerCore<T1, T2, TPlugOptions> t);
        public abstract T1 Evaluate(TPlugOptions options, TweenerCore<T1, T2, TPlugOptions> t, float factor);
    }

    internal sealed class FloatPlugin : ABSTweenPlugin<float, float, FloatOptions>
    {
        internal static readonly FloatPlugin Instance = new FloatPlugin();
        public override float ConvertToStartValue(TweenerCore<float, float, FloatOptions> t, float value) => value;
        public override void SetChangeValue(TweenerCore<float, float, FloatOptions> t) => t.changeValue = t.endValue - t.startValue;
        public override float Evaluate(FloatOptions options, TweenerCore<float, float, FloatOptions> t, float factor)
        {
            // Incremental loops arrive as a factor past 1, so halfway through the second loop 1.5
            // gives start plus 1.5 times the change. DOTween's plugins instead add the change once
            // per completed loop themselves.
            float v = t.startValue + t.changeValue * factor;
            return options.snapping ? Mathf.Round(v) : v;
        }
    }

    internal sealed class Vector2Plugin : ABSTweenPlugin<Vector2, Vector2, VectorOptions>
    {
        internal static readonly Vector2Plugin Instance = new Vector2Plugin();
        public override Vector2 ConvertToStartValue(TweenerCore<Vector2, Vector2, VectorOptions> t, Vector2 value) => value;
        public override void SetChangeValue(TweenerCore<Vector2, Vector2, VectorOptions> t) => t.changeValue = t.endValue - t.startValue;
        public override Vector2 Evaluate(VectorOptions options, TweenerCore<Vector2, Vector2, VectorOptions> t, float factor)
        {
            var v = t.startValue + t.changeValue * factor;
            if (options.axisConstraint != AxisConstraint.None)
            {
                var cur = t.getter();
                if (options.axisConstraint == AxisConstraint.X) cur.x = v.x; else cur.y = v.y;
                v = cur;
            }
            return options.snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v;
        }
    }

    internal sealed class Vector3Plugin : ABSTweenPlugin<Vector3, Vector3, VectorOptions>
    {
        internal static readonly Vector3Plugin Instance = new Vector3Plugin();
        public override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 value) => value;
        public override void SetChangeValue(TweenerCore<Vector3, Vector3, VectorOptions> t) => t.changeValue = t.endValue - t.startValue;
        public override Vector3 Evaluate(VectorOptions options, TweenerCore<Vector3, Vector3, VectorOptions> t, float factor)
        {
            var v = t.startValue + t.changeValue * factor;
            return Vector3Options.Apply(v, t.getter, options.axisConstraint, options.snapping);
        }
    }

    internal sealed class ColorPlugin : ABSTweenPlugin<Color, Color, ColorOptions>
    {
        internal static readonly ColorPlugin Instance = new ColorPlugin();
        public override Color ConvertToStartValue(TweenerCore<Color, Color, ColorOptions> t, Color value) => value;
        public override void SetChangeValue(TweenerCore<Color, Color, ColorOptions> t) => t.changeValue = t.endValue - t.startValue;
        public override Color Evaluate(ColorOptions options, TweenerCore<Color, Color, ColorOptions> t, float factor)
        {
            if (!options.alphaOnly) return t.startValue + t.changeValue * factor;
            var cur = t.getter();
            cur.a = t.startValue.a + t.changeValue.a * factor;
            return cur;
        }
    }

    /// <summary>
    /// A path through points given as offsets from the start (endValue); at startup they become
    /// absolute points after the start point (startValue[0]). Each segment takes its duration from
    /// the options (equal parts when none are given).
    /// </summary>
    internal sealed class Vector3ArrayPlugin : ABSTweenPlugin<Vector3, Vector3[], Vector3ArrayOptions>
    {
        internal static readonly Vector3ArrayPlugin Instance = new Vector3ArrayPlugin();

        public override Vector3[] ConvertToStartValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, Vector3 value)
        {
            var points = new Vector3[t.endValue.Length + 1];
            points[0] = value;
            for (int i = 0; i < t.endValue.Length; i++) points[i + 1] = value + t.endValue[i];
            return points;
        }

        public override void SetChangeValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t) => t.changeValue = t.endValue;

        public override Vector3 Evaluate(Vector3ArrayOptions options, TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, float factor)
        {
            var points = t.startValue;
            int segments = points.Length - 1;
            if (segments <= 0) return points[0];
            float total = 0f;
            for (int i = 0; i < segments; i++) total += SegmentDuration(options, i, segments);
            float time = Mathf.Clamp01(factor) * total;
            for (int i = 0; i < segments; i++)
            {
                float d = SegmentDuration(options, i, segments);
                if (time <= d || i == segments - 1)
                {
                    var v = Vector3.LerpUnclamped(points[i], points[i + 1], d > 0f ? Mathf.Clamp01(time / d) : 1f);
                    return Vector3Options.Apply(v, t.getter, AxisConstraint.None, options.snapping);
                }
                time -= d;
            }
            return points[segments];
        }

        static float SegmentDuration(Vector3ArrayOptions options, int i, int segments) =>
            options.durations != null && i < options.durations.Length ? options.durations[i] : 1f / segments;
    }

    internal static class Vector3Options
    {
        /// <summary>Keeps the axes outside the constraint at their current value and rounds when snapping.</summary>
        internal static Vector3 Apply(Vector3 v, DOGetter<Vector3> getter, AxisConstraint axis, bool snapping)
        {
            if (axis != AxisConstraint.None)
            {
                var cur = getter();
                if (axis == AxisConstraint.X) cur.x = v.x;
                else if (axis == AxisConstraint.Y) cur.y = v.y;
                else if (axis == AxisConstraint.Z) cur.z = v.z;
                v = cur;
            }
            return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        }
    }
}
