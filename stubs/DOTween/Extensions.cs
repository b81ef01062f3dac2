// Stand-in for DOTween's extension methods: the tween settings (TweenSettingsExtensions), the
// tween controls (TweenExtensions), the shortcuts on engine objects (ShortcutExtensions) and the
// UI module (DOTweenModuleUI). Each shortcut makes a tween of one value of its target, with the
// target set so that DOKill and the like find it.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    /// <summary>
    /// None of these setters checks the tween first, so a null tween throws a
    /// NullReferenceException here, while DOTween returns a null or inactive tween unchanged.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object objectId) where T : Tween { t.id = objectId; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            t.loopType = loopType;
            return t;
        }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.easeType = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            t.delayComplete = delay <= 0f;
            return t;
        }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
    }

    public static class TweenExtensions
    {
        // As in DOTween, a null tween is let through.
        public static T Play<T>(this T t) where T : Tween { if (t != null && t.active && !t.isComplete) t.isPlaying = true; return t; }
        public static T Pause<T>(this T t) where T : Tween { if (t != null) t.isPlaying = false; return t; }
        /// <summary>For a coroutine: waits until the tween completes or is killed.</summary>
        public static YieldInstruction WaitForCompletion(this Tween t) => new WaitForCompletionInstruction(t);
    }

    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3, Vector3, VectorOptions> V3(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => DOTween.ApplyTo(getter, setter, endValue, duration, Vector3Plugin.Instance).SetTarget(target);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
            => V3(target, () => target.localScale, x => target.localScale = x, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
            => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = V3(target, () => target.position, x => target.position = x, endValue, duration);
            t.plugOptions.snapping = snapping;
            return t;
        }
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = V3(target, () => target.localPosition, x => target.localPosition = x, endValue, duration);
            t.plugOptions.snapping = snapping;
            return t;
        }

        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            var t = Shake(target, () => target.localPosition, x => target.localPosition = x, duration, strength, vibrato, randomness, fadeOut);
            t.plugOptions.snapping = snapping;
            return t;
        }
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
            => target.DOShakeScale(duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut);
        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
            => Shake(target, () => target.localScale, x => target.localScale = x, duration, strength, vibrato, randomness, fadeOut);

        /// <summary>
        /// A shake: vibrato*duration points around the start, each turned about half a circle from
        /// the last (give or take the randomness, in degrees), shrinking when fading out, the last
        /// back at the start.
        /// </summary>
        static TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> Shake(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter,
            float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut)
        {
            int count = Math.Max(2, (int)(vibrato * duration));
            var offsets = new Vector3[count];
            var durations = new float[count];
            float angle = Random.Range(0f, 360f);
            for (int i = 0; i < count; i++)
            {
                // Every step gets an equal share of the duration in this stub, whereas DOTween
                // gives later steps a longer share in proportion to their position and scales the
                // shares to fill the duration.
                durations[i] = duration / count;
                if (i == count - 1) break;
                if (i > 0) angle = angle - 180f + Random.Range(-randomness, randomness);
                float k = fadeOut ? (float)(count - i) / count : 1f;
                offsets[i] = Vector3.Scale(Quaternion.AngleAxis(angle, Vector3.forward) * Vector3.right, strength) * k;
            }
            var t = DOTween.ApplyTo(getter, setter, offsets, duration, Vector3ArrayPlugin.Instance).SetTarget(target);
            t.plugOptions.durations = durations;
            return t;
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }

    public static class DOTweenModuleUI
    {
        static TweenerCore<Vector2, Vector2, VectorOptions> V2(object target, DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration, bool snapping)
        {
            var t = DOTween.ApplyTo(getter, setter, endValue, duration, Vector2Plugin.Instance).SetTarget(target);
            t.plugOptions.snapping = snapping;
            return t;
        }

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
            => DOTween.ApplyTo(() => target.alpha, x => target.alpha = x, endValue, duration, FloatPlugin.Instance).SetTarget(target);
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
            => DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration).SetTarget(target);

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => V2(target, () => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration, snapping);
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            var t = V2(target, () => target.anchoredPosition, x => target.anchoredPosition = x, new Vector2(0f, endValue), duration, snapping);
            t.plugOptions.axisConstraint = AxisConstraint.Y;
            return t;
        }

        public static TweenerCore<float, float, FloatOptions> DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            var t = DOTween.ApplyTo(() => target.value, x => target.value = x, endValue, duration, FloatPlugin.Instance).SetTarget(target);
            t.plugOptions.snapping = snapping;
            return t;
        }
    }
}
