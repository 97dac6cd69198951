// Replacement for DOTween (Demigiant): the tween base (delay, loops, callbacks, kill) running on the stand-in's simulated time.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    /// <summary>Base of what a Sequence can hold.</summary>
    public abstract class ABSSequentiable
    {
    }
}

namespace DG.Tweening
{
    /// <summary>
    /// Timing shared by tweeners and sequences. Position is the time played so far, without the delay:
    /// loop i covers [i * duration, (i + 1) * duration]. A root tween advances with each player-loop tick;
    /// a tween inside a Sequence is moved only by that sequence (Goto with the sequence's own time).
    /// Callbacks fire as in DOTween: OnStart, OnUpdate, OnStepComplete per loop, OnComplete.
    /// </summary>
    public abstract class Tween : ABSSequentiable
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = Ease.OutQuad;
        internal AnimationCurve easeCurve;
        internal bool autoKill = true;
        internal bool isRelative;
        internal Sequence sequenceParent;

        internal TweenCallback onStart;
        internal TweenCallback onUpdate;
        internal TweenCallback onStepComplete;
        internal TweenCallback onComplete;

        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool startupDone;
        internal bool playedOnce;
        internal bool delayComplete;
        internal float elapsedDelay;
        internal float fullPosition;
        internal int completedLoops;

        internal Tween()
        {
            DOTween.Add(this);
        }

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        /// <summary>True when the target is a Unity object that has been destroyed (DOTween's safe mode then drops the tween).</summary>
        internal bool TargetGone
        {
            get { UnityEngine.Object o = target as UnityEngine.Object; return !ReferenceEquals(o, null) && o == null; }
        }

        /// <summary>First run: tweeners read their start value here, sequences lock their content.</summary>
        internal abstract void Startup();

        /// <summary>Shows the state at <paramref name="position"/> (0..duration) inside loop <paramref name="loopIndex"/>.</summary>
        internal abstract void ApplyLoop(int loopIndex, float position);

        /// <summary>Called when a new loop begins after a finished one.</summary>
        internal virtual void StartLoop(int loopIndex)
        {
        }

        /// <summary>Puts the values back where the tween started.</summary>
        internal abstract void RewindValues();

        /// <summary>One player-loop tick for a root tween.</summary>
        internal void Update(float deltaTime)
        {
            if (!delayComplete)
            {
                elapsedDelay += deltaTime;
                if (elapsedDelay < delay)
                {
                    return;
                }
                deltaTime = elapsedDelay - delay;
                delayComplete = true;
            }
            Goto(fullPosition + deltaTime);
        }

        /// <summary>Moves the tween to a position (delay excluded), firing the callbacks passed on the way.</summary>
        internal void Goto(float to)
        {
            if (!active)
            {
                return;
            }
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            if (!playedOnce)
            {
                playedOnce = true;
                if (!Call(onStart))
                {
                    return;
                }
            }

            float total = FullDuration;
            to = Math.Max(0f, Math.Min(to, total));
            bool wasComplete = isComplete;
            int lastLoops = loops < 0 ? 1 : loops;
            bool ends = duration <= 0f || to >= total;
            int endLoops = duration <= 0f ? lastLoops : (ends ? loops : (int)(to / duration));
            if (endLoops < completedLoops)
            {
                completedLoops = endLoops;
                isComplete = false;
            }

            int steps = 0;
            while (completedLoops < endLoops)
            {
                ApplyLoop(completedLoops, duration);
                completedLoops++;
                steps++;
                if (!active)
                {
                    return;
                }
                if (completedLoops < endLoops || !ends)
                {
                    StartLoop(completedLoops);
                }
            }
            if (!ends)
            {
                ApplyLoop(completedLoops, to - completedLoops * duration);
            }
            else if (steps == 0 && !wasComplete)
            {
                ApplyLoop(lastLoops - 1, duration);
            }
            fullPosition = to;
            if (!active)
            {
                return;
            }

            if (!Call(onUpdate))
            {
                return;
            }
            for (int i = 0; i < steps; i++)
            {
                if (!Call(onStepComplete))
                {
                    return;
                }
            }
            if (ends && !wasComplete)
            {
                isComplete = true;
                isPlaying = false;
                if (!Call(onComplete))
                {
                    return;
                }
                // a Restart from OnComplete has cleared isComplete and keeps the tween alive
                if (autoKill && isComplete && sequenceParent == null)
                {
                    DoKill();
                }
            }
        }

        /// <summary>Back to the start (values and state); the delay runs again if asked.</summary>
        internal void Rewind(bool includeDelay)
        {
            if (startupDone)
            {
                RewindValues();
            }
            fullPosition = 0f;
            completedLoops = 0;
            isComplete = false;
            playedOnce = false;
            if (includeDelay)
            {
                elapsedDelay = 0f;
                delayComplete = false;
            }
        }

        internal void DoRestart(bool includeDelay)
        {
            if (!active || sequenceParent != null)
            {
                return;
            }
            Rewind(includeDelay);
            isPlaying = true;
        }

        internal void DoComplete()
        {
            if (!active || sequenceParent != null || loops < 0 || isComplete)
            {
                return;
            }
            delayComplete = true;
            Goto(FullDuration);
        }

        internal void DoPlay()
        {
            if (!active || isPlaying || isComplete)
            {
                return;
            }
            isPlaying = true;
        }

        /// <summary>Kills the tween: it is gone (its nested tweens with it).</summary>
        internal void DoKill()
        {
            if (!active)
            {
                return;
            }
            Despawn();
        }

        /// <summary>Drops the tween without callbacks.</summary>
        internal virtual void Despawn()
        {
            active = false;
            isPlaying = false;
        }

        /// <summary>Runs a callback as DOTween's safe mode does (an error is logged, not thrown); returns whether the tween is still alive.</summary>
        internal bool Call(TweenCallback callback)
        {
            if (callback != null)
            {
                try
                {
                    callback();
                }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween: an error inside a tween callback was taken care of > " + e);
                }
            }
            return active;
        }
    }

    /// <summary>A tween of one value from a start to an end.</summary>
    public abstract class Tweener : Tween
    {
        internal bool fromApplied;

        /// <summary>Turns the tween into a FROM tween: the current value becomes the end and the target jumps to the old end.</summary>
        internal abstract void SetFrom();

        /// <summary>Eased progress at a position in a loop: 0..1 in a loop, reversed on Yoyo's odd loops, plus the loop index for Incremental.</summary>
        internal float Progress(int loopIndex, float position)
        {
            float p = duration > 0f ? position / duration : 1f;
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1)
            {
                p = 1f - p;
            }
            float eased = Easing.Evaluate(easeType, easeCurve, p);
            return loopType == LoopType.Incremental ? eased + loopIndex : eased;
        }
    }

    /// <summary>The easing formulas (progress 0..1 to eased 0..1).</summary>
    internal static class Easing
    {
        const float Back = 1.70158f;

        internal static float Evaluate(Ease ease, AnimationCurve curve, float p)
        {
            if (curve != null)
            {
                return curve.Evaluate(p);
            }
            if (p <= 0f)
            {
                return 0f;
            }
            if (p >= 1f)
            {
                return 1f;
            }
            double x = p;
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InSine: return (float)(1.0 - Math.Cos(x * Math.PI / 2.0));
                case Ease.OutSine: return (float)Math.Sin(x * Math.PI / 2.0);
                case Ease.InOutSine: return (float)(-0.5 * (Math.Cos(Math.PI * x) - 1.0));
                case Ease.InQuad: return (float)(x * x);
                case Ease.InOutQuad: return (float)(x < 0.5 ? 2.0 * x * x : 1.0 - Math.Pow(-2.0 * x + 2.0, 2.0) / 2.0);
                case Ease.InCubic: return (float)(x * x * x);
                case Ease.OutCubic: return (float)(1.0 - Math.Pow(1.0 - x, 3.0));
                case Ease.InOutCubic: return (float)(x < 0.5 ? 4.0 * x * x * x : 1.0 - Math.Pow(-2.0 * x + 2.0, 3.0) / 2.0);
                case Ease.InQuart: return (float)Math.Pow(x, 4.0);
                case Ease.OutQuart: return (float)(1.0 - Math.Pow(1.0 - x, 4.0));
                case Ease.InOutQuart: return (float)(x < 0.5 ? 8.0 * Math.Pow(x, 4.0) : 1.0 - Math.Pow(-2.0 * x + 2.0, 4.0) / 2.0);
                case Ease.InBack: return (float)((Back + 1.0) * x * x * x - Back * x * x);
                case Ease.OutBack: return (float)(1.0 + (Back + 1.0) * Math.Pow(x - 1.0, 3.0) + Back * Math.Pow(x - 1.0, 2.0));
                case Ease.OutBounce: return OutBounce(x);
                default: return (float)(1.0 - (1.0 - x) * (1.0 - x));
            }
        }

        static float OutBounce(double x)
        {
            const double n = 7.5625, d = 2.75;
            if (x < 1.0 / d)
            {
                return (float)(n * x * x);
            }
            if (x < 2.0 / d)
            {
                x -= 1.5 / d;
                return (float)(n * x * x + 0.75);
            }
            if (x < 2.5 / d)
            {
                x -= 2.25 / d;
                return (float)(n * x * x + 0.9375);
            }
            x -= 2.625 / d;
            return (float)(n * x * x + 0.984375);
        }
    }
}
