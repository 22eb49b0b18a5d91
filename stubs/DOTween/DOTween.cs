// Stand-in for DOTween: tweens run over the engine's frames (linear, whatever the ease), then call
// their callbacks. A string tween sets its end text when it completes.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InOutBack, Flash }

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        private static readonly List<Tween> active = new List<Tween>();

        internal float duration, delay, elapsed;
        internal int loops = 1, loopsDone;
        internal bool yoyo, killed;
        internal object target;
        internal TweenCallback onComplete, onStepComplete;
        internal Action<float> apply;

        static Tween() { StandIn.Engine.FrameUpdate += Tick; }

        protected Tween() { active.Add(this); }

        private static void Tick()
        {
            foreach (var tween in active.ToArray())
            {
                if (tween.killed || (tween.target is UnityEngine.Object o && o == null)) { active.Remove(tween); continue; }
                tween.elapsed += Time.deltaTime;
                if (tween.elapsed < tween.delay) continue;
                float p = tween.duration <= 0 ? 1f : Math.Min(1f, (tween.elapsed - tween.delay) / tween.duration);
                bool backwards = tween.yoyo && tween.loopsDone % 2 == 1;
                tween.apply(backwards ? 1f - p : p);
                if (p < 1f) continue;
                tween.loopsDone++;
                tween.onStepComplete?.Invoke();
                if (tween.loops < 0 || tween.loopsDone < tween.loops) { tween.elapsed = tween.delay; continue; }
                tween.Complete();
            }
        }

        internal void Complete()
        {
            if (killed) return;
            killed = true;
            active.Remove(this);
            onComplete?.Invoke();
        }
    }

    public abstract class Tweener : Tween { }

    public sealed class Sequence : Tween { }

    public static class DOTween
    {
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float? start = null;
            return new TweenerCore<float, float, FloatOptions>(duration, p =>
            {
                if (start == null) start = getter();
                setter(start.Value + (endValue - start.Value) * p);
            });
        }

        public static TweenerCore<string, string, StringOptions> To(DOGetter<string> getter, DOSetter<string> setter, string endValue, float duration)
        {
            // The text appears only at the end in this stub, while DOTween types the end text in
            // gradually over the duration.
            return new TweenerCore<string, string, StringOptions>(duration, p => { if (p >= 1f) setter(endValue); });
        }
    }

    public static class ShortcutExtensions
    {
        private static Tweener Move(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Vector3? start = null;
            var tween = new TweenerCore<Vector3, Vector3, VectorOptions>(duration, p =>
            {
                if (start == null) start = get();
                set(Vector3.Lerp(start.Value, end, p));
            });
            tween.target = target;
            return tween;
        }

        /// <summary>
        /// The snapping flag is ignored here, while DOTween rounds the tweened values to whole
        /// numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.position, v => target.position = v, new Vector3(target.position.x, endValue, target.position.z), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Move(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The tween only adds endValue to the rotation once it completes. DOTween instead
            // turns the transform step by step to the Euler angles given.
            var tween = new TweenerCore<Vector3, Vector3, VectorOptions>(duration, p => { if (p >= 1f) target.Rotate(endValue); });
            tween.target = target;
            return tween;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>A null tween (one not made yet) is ignored.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null) return;
            if (complete && !t.killed) { t.apply(1f); t.Complete(); }
            t.killed = true;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            // Incremental loops run as Restart in this stub, while DOTween adds the whole change
            // again on each loop.
            t.yoyo = loopType == LoopType.Yoyo;
            return t;
        }

        public static TweenerCore<string, string, StringOptions> SetOptions(this TweenerCore<string, string, StringOptions> t, bool richTextEnabled, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            // Rich text and scrambling are ignored here, while DOTween shows scrambled characters
            // as the text is revealed.
            return t;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        internal TweenerCore(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }

    public struct StringOptions { }

    public struct VectorOptions { }
}
