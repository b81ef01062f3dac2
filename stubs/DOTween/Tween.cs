// Stand-in for DOTween (DG.Tweening), the tweening engine: tweens, their settings, the eases and
// the value plugins. Tweens run on the engine stand-in's frame loop (EngineHost.Updating, scaled
// time): after their delay they read their start value, move along their ease, loop (restart,
// yoyo, incremental), call OnUpdate and OnComplete, and are killed on completion unless auto-kill
// is off. A tween whose target object is destroyed is killed, as DOTween's safe mode does.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc,
        InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
        Flash, InFlash, OutFlash, InOutFlash, INTERNAL_Zero, INTERNAL_Custom
    }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }

    public delegate void TweenCallback();

    /// <summary>
    /// Only the settings shown exist here. DOTween's Tween also has timeScale, pausing and
    /// rewinding, and the onPlay, onPause, onRewind, onStepComplete and onKill callbacks, none of
    /// which are present in this stub.
    /// </summary>
    public abstract class Tween
    {
        public object id;
        public object target { get; internal set; }
        public TweenCallback onUpdate;
        public TweenCallback onComplete;

        internal float duration, delay, elapsedDelay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = DOTween.defaultEaseType;
        internal float easeOvershootOrAmplitude = 1.70158f, easePeriod;
        internal bool autoKill = DOTween.defaultAutoKill;
        internal bool active = true, isPlaying = true, isComplete, startupDone, delayComplete;
        internal int completedLoops;
        internal float position;

        /// <summary>Reads the start value and works out the change (once, when the delay is over).</summary>
        internal abstract void Startup();
        /// <summary>Sets the target to the value at an eased factor (0 start, 1 end; past 1 for incremental loops).</summary>
        internal abstract void ApplyFactor(float factor);

        float Elapsed => completedLoops * duration + position;

        internal void Update(float dt)
        {
            if (!active || !isPlaying) return;
            if (target is UnityEngine.Object o && !o) { Kill(false); return; }
            if (!delayComplete)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                elapsedDelay = delay;
                delayComplete = true;
            }
            GotoElapsed(Elapsed + dt);
        }

        /// <summary>Moves to an elapsed time (loops included), applies the value and fires the callbacks.</summary>
        internal void GotoElapsed(float to)
        {
            if (!startupDone) { startupDone = true; Startup(); }
            bool end = loops != -1 && to >= duration * loops || loops == -1 && duration <= 0f;
            if (end)
            {
                completedLoops = loops == -1 ? 0 : loops;
                position = 0f;
                Apply(Math.Max(0, completedLoops - 1), duration);
                Call(onUpdate);
                if (!active) return;
                isComplete = true;
                isPlaying = false;
                Call(onComplete);
                if (autoKill) Kill(false);
                return;
            }
            if (to <= 0f)
            {
                completedLoops = 0;
                position = 0f;
                Apply(0, 0f);
                Call(onUpdate);
                return;
            }
            isComplete = false;
            completedLoops = (int)(to / duration);
            position = to - completedLoops * duration;
            Apply(completedLoops, position);
            Call(onUpdate);
        }

        void Apply(int loopIndex, float time)
        {
            bool mirrored = loopType == LoopType.Yoyo && loopIndex % 2 == 1;
            float eased = EaseManager.Evaluate(easeType, mirrored ? duration - time : time, duration, easeOvershootOrAmplitude, easePeriod);
            try { ApplyFactor(loopType == LoopType.Incremental ? eased + loopIndex : eased); }
            catch (Exception e) { Debug.LogException(e); Kill(false); }
        }

        void Call(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal void Kill(bool complete)
        {
            if (!active) return;
            if (complete && loops != -1) GotoElapsed(duration * loops);
            active = false;
            isPlaying = false;
            DOTween.s_Tweens.Remove(this);
        }
    }

    public abstract class Tweener : Tween { }

    /// <summary>Waits in a coroutine until the tween completes or is killed.</summary>
    internal sealed class WaitForCompletionInstruction : YieldInstruction
    {
        readonly Tween m_Tween;
        internal WaitForCompletionInstruction(Tween t) { m_Tween = t; }
        internal override bool KeepWaiting => m_Tween.active && !m_Tween.isComplete;
    }

    public class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
        internal static readonly List<Tween> s_Tweens = new List<Tween>();

        static DOTween()
        {
            EngineHost.Updating += Update;
            EngineHost.Resetting += () =>
            {
                foreach (var t in s_Tweens.ToArray()) t.active = false;
                s_Tweens.Clear();
                defaultEaseType = Ease.OutQuad;
                defaultAutoKill = true;
            };
        }

        static void Update()
        {
            // Every tween advances by Time.deltaTime alone. The global DOTween.timeScale, each
            // tween's own timeScale, and the unscaled or fixed updates that SetUpdate chooses in
            // DOTween do not exist here.
            foreach (var t in s_Tweens.ToArray()) t.Update(Time.deltaTime);
        }

        internal static TweenerCore<T1, T2, TPlugOptions> ApplyTo<T1, T2, TPlugOptions>(DOGetter<T1> getter, DOSetter<T1> setter,
            T2 endValue, float duration, ABSTweenPlugin<T1, T2, TPlugOptions> plugin) where TPlugOptions : struct, IPlugOptions
        {
            var t = new TweenerCore<T1, T2, TPlugOptions> { getter = getter, setter = setter, endValue = endValue, duration = duration, tweenPlugin = plugin };
            s_Tweens.Add(t);
            return t;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => ApplyTo(getter, setter, endValue, duration, FloatPlugin.Instance);

        /// <summary>A tween of a colour's alpha only.</summary>
        internal static TweenerCore<Color, Color, ColorOptions> ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            // DOTween's ToAlpha is public; here it is internal. The end colour carries only the
            // alpha, and because alphaOnly is set, the other channels are re-read from the getter
            // at each step.
            var t = ApplyTo(getter, setter, new Color(0f, 0f, 0f, endValue), duration, ColorPlugin.Instance);
            t.plugOptions.alphaOnly = true;
            return t;
        }

        static bool Matches(Tween t, object targetOrId) =>
            ReferenceEquals(t.target, targetOrId) || t.id != null && t.id.Equals(targetOrId);

        static int ForEach(object targetOrId, Action<Tween> action)
        {
            int n = 0;
            foreach (var t in s_Tweens.ToArray())
                if (t.active && Matches(t, targetOrId)) { action(t); n++; }
            return n;
        }

        public static int Kill(object targetOrId, bool complete = false) => ForEach(targetOrId, t => t.Kill(complete));
        public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false)
        {
            foreach (var t in s_Tweens)
                if (t.active && Matches(t, targetOrId) && (!alsoCheckIfIsPlaying || t.isPlaying)) return true;
            return false;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct, IPlugOptions
    {
        public T2 startValue, endValue, changeValue;
        public TPlugOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;
        internal ABSTweenPlugin<T1, T2, TPlugOptions> tweenPlugin;

        internal override void Startup()
        {
            startValue = tweenPlugin.ConvertToStartValue(this, getter());
            tweenPlugin.SetChangeValue(this);
        }

        internal override void ApplyFactor(float factor) => setter(tweenPlugin.Evaluate(plugOptions, this, factor));
    }
}

namespace DG.Tweening.Plugins.Options
{
    public interface IPlugOptions { }
    public struct FloatOptions : IPlugOptions { public bool snapping; }
    public struct VectorOptions : IPlugOptions
    {
        public AxisConstraint axisConstraint;
        public bool snapping;
    }
    public struct ColorOptions : IPlugOptions { public bool alphaOnly; }
    public struct Vector3ArrayOptions : IPlugOptions
    {
        public bool snapping;
        /// <summary>The time of each segment of the path.</summary>
        public float[] durations;
    }
}
