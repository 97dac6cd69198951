// Replacement for DOTween (Demigiant): a Sequence, a timeline of nested tweens and callbacks driven by its own time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens and callbacks placed on a timeline. Nested tweens stop updating on their own: the sequence moves each one
    /// to (sequence time - its start) once the sequence has reached its start; a callback fires when the sequence passes its time.
    /// The content is locked when the sequence first plays. Restart loops put the nested tweens back to their start values.
    /// </summary>
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            internal float start;
            internal Tween tween;
            internal TweenCallback callback;
        }

        List<Item> items = new List<Item>();
        float lastInsert;
        float seqPosition;
        bool fresh = true;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void DoInsert(float atPosition, Tween t)
        {
            if (startupDone || t == null || !t.active || t.sequenceParent != null || t.startupDone || t == this)
            {
                return;
            }
            atPosition += t.delay;
            t.delay = 0f;
            t.delayComplete = true;
            if (t.loops < 0)
            {
                t.loops = 1;
            }
            t.autoKill = false;
            t.sequenceParent = this;
            lastInsert = atPosition;
            items.Add(new Item { start = atPosition, tween = t });
            duration = Math.Max(duration, atPosition + t.FullDuration);
        }

        internal void DoJoin(Tween t)
        {
            DoInsert(lastInsert, t);
        }

        internal void DoInsertCallback(float atPosition, TweenCallback callback)
        {
            if (startupDone || callback == null)
            {
                return;
            }
            items.Add(new Item { start = atPosition, callback = callback });
            duration = Math.Max(duration, atPosition);
        }

        internal void DoAppendInterval(float interval)
        {
            if (!startupDone)
            {
                duration += interval;
            }
        }

        internal override void Startup()
        {
            items = items.OrderBy(i => i.start).ToList();
        }

        internal override void ApplyLoop(int loopIndex, float position)
        {
            Move(loopType == LoopType.Yoyo && loopIndex % 2 == 1 ? duration - position : position);
        }

        internal override void StartLoop(int loopIndex)
        {
            if (loopType != LoopType.Yoyo)
            {
                RewindValues();
            }
        }

        internal override void RewindValues()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (items[i].tween != null)
                {
                    items[i].tween.Rewind(false);
                }
            }
            seqPosition = 0f;
            fresh = true;
        }

        internal override void Despawn()
        {
            base.Despawn();
            foreach (Item item in items)
            {
                if (item.tween != null)
                {
                    item.tween.Despawn();
                }
            }
        }

        /// <summary>Moves the sequence time, in order forwards (reverse order backwards, for Yoyo loops).</summary>
        void Move(float to)
        {
            float from = seqPosition;
            bool includeFrom = fresh;
            seqPosition = to;
            fresh = false;
            if (to >= from)
            {
                for (int i = 0; i < items.Count && active; i++)
                {
                    Item item = items[i];
                    if (item.tween == null)
                    {
                        if ((item.start > from || (includeFrom && item.start == from)) && item.start <= to)
                        {
                            Call(item.callback);
                        }
                    }
                    else if (to >= item.start && !item.tween.isComplete)
                    {
                        item.tween.Goto(to - item.start);
                    }
                }
            }
            else
            {
                for (int i = items.Count - 1; i >= 0 && active; i--)
                {
                    Item item = items[i];
                    float local = Math.Max(0f, to - item.start);
                    if (item.tween == null)
                    {
                        if (item.start < from && item.start >= to)
                        {
                            Call(item.callback);
                        }
                    }
                    else if (item.tween.startupDone && local < item.tween.fullPosition)
                    {
                        item.tween.Goto(local);
                    }
                }
            }
        }
    }
}
