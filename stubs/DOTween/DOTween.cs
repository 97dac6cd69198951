// Replacement for DOTween (Demigiant): the tween manager, ticked by the stand-in's player loop, and DOVirtual.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Keeps the live root tweens and advances them once a frame (PlayerLoop.Tick, with Time.deltaTime) in creation order.
    /// A tween made during a tick first moves on the next one. PlayerLoop.Resetting drops every tween without callbacks.
    /// </summary>
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            PlayerLoop.Tick += Update;
            PlayerLoop.Resetting += Clear;
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>Kills the root tweens whose target is <paramref name="targetOrId"/> (completing them first if asked); returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null)
            {
                return 0;
            }
            int count = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active && t.sequenceParent == null && ReferenceEquals(t.target, targetOrId))
                {
                    if (complete)
                    {
                        t.DoComplete();
                    }
                    t.DoKill();
                    count++;
                }
            }
            return count;
        }

        internal static void Add(Tween t)
        {
            tweens.Add(t);
        }

        static void Update()
        {
            if (tweens.Count == 0)
            {
                return;
            }
            float deltaTime = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || !t.isPlaying || t.sequenceParent != null)
                {
                    continue;
                }
                if (t.TargetGone)
                {
                    t.Despawn();
                    continue;
                }
                t.Update(deltaTime);
            }
            tweens.RemoveAll(t => !t.active || t.sequenceParent != null);
        }

        static void Clear()
        {
            foreach (Tween t in tweens.ToArray())
            {
                t.Despawn();
            }
            tweens.Clear();
        }
    }

    public static class DOVirtual
    {
        /// <summary>Tweens a virtual float from <paramref name="from"/> to <paramref name="to"/>, handing each value to the callback.</summary>
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float value = from;
            return Make.Float(null, () => value, v =>
            {
                value = v;
                onVirtualUpdate(value);
            }, to, duration);
        }
    }
}
