// Replacement for DOTween (Demigiant): the control, settings and sequence-building extension methods on tweens.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Controls a live tween (a killed or null tween is ignored).</summary>
    public static class TweenExtensions
    {
        /// <summary>Sends the tween to its end (no effect on infinite loops or nested tweens).</summary>
        public static void Complete(this Tween t)
        {
            if (t != null)
            {
                t.DoComplete();
            }
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.isPlaying;
        }

        /// <summary>Kills the tween; with <paramref name="complete"/> it first goes to its end. Nested tweens are left to their sequence.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.sequenceParent != null)
            {
                return;
            }
            if (complete)
            {
                t.DoComplete();
            }
            t.DoKill();
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.active && t.sequenceParent == null)
            {
                t.isPlaying = false;
            }
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.sequenceParent == null)
            {
                t.DoPlay();
            }
            return t;
        }

        /// <summary>Rewinds the tween (its delay too, when <paramref name="includeDelay"/>) and plays it again.</summary>
        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (t != null)
            {
                t.DoRestart(includeDelay);
            }
        }
    }

    public static class TweenExtensions53
    {
        /// <summary>A yield instruction that waits until the tween completes or is killed.</summary>
        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            return new WaitForTweenCompletion(t);
        }

        sealed class WaitForTweenCompletion : CustomYieldInstruction
        {
            readonly Tween tween;

            internal WaitForTweenCompletion(Tween tween)
            {
                this.tween = tween;
            }

            public override bool keepWaiting
            {
                get { return tween != null && tween.active && !tween.isComplete; }
            }
        }
    }

    /// <summary>Settings, callbacks and sequence building; each returns what it was called on, for chaining.</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t) where T : Tween
        {
            return SetAutoKill(t, true);
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            if (t != null && t.sequenceParent == null)
            {
                t.autoKill = autoKillOnCompletion;
            }
            return t;
        }

        /// <summary>Number of loops (-1 infinite) with Restart.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            return SetLoops(t, loops, LoopType.Restart);
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && !t.startupDone)
            {
                t.loops = loops < 0 ? -1 : loops == 0 ? 1 : loops;
                t.loopType = loopType;
            }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.easeType = ease;
                t.easeCurve = null;
            }
            return t;
        }

        /// <summary>Eases with the curve's values over 0..1; a missing or keyless curve (no scene data in the stand-in) eases linearly.</summary>
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            if (t != null)
            {
                t.easeType = Ease.Linear;
                t.easeCurve = animCurve != null && animCurve.keys != null && animCurve.keys.Length > 0 ? animCurve : null;
            }
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.startupDone && t.sequenceParent == null)
            {
                t.delay = delay;
                t.delayComplete = delay <= 0f;
            }
            return t;
        }

        /// <summary>The end value is an offset from the start value.</summary>
        public static T SetRelative<T>(this T t) where T : Tween
        {
            if (t != null && !t.startupDone)
            {
                t.isRelative = true;
            }
            return t;
        }

        /// <summary>Makes a FROM tween: the target jumps now to the given value and tweens back to where it was.</summary>
        public static T From<T>(this T t) where T : Tweener
        {
            if (t != null && t.active && !t.startupDone && !t.fromApplied)
            {
                t.SetFrom();
            }
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onStart = action;
            }
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onUpdate = action;
            }
            return t;
        }

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onStepComplete = action;
            }
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onComplete = action;
            }
            return t;
        }

        /// <summary>Adds the tween at the end of the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null)
            {
                s.DoInsert(s.duration, t);
            }
            return s;
        }

        /// <summary>Adds the tween at the same time as the last tween added.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            if (s != null)
            {
                s.DoJoin(t);
            }
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null)
            {
                s.DoAppendInterval(interval);
            }
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null)
            {
                s.DoInsertCallback(s.duration, callback);
            }
            return s;
        }

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            if (s != null)
            {
                s.DoInsertCallback(atPosition, callback);
            }
            return s;
        }
    }
}
