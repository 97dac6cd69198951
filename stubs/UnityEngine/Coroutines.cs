// Stand-in for Unity's coroutines and Invoke: yield instructions and the scheduler the player loop drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float until;
        public WaitForSecondsRealtime(float time) => until = Time.realtimeSinceStartup + time;
        public override bool keepWaiting => Time.realtimeSinceStartup < until - 1e-4f;
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// isDone starts true and nothing shown here sets it, so a coroutine yielding a new
        /// AsyncOperation resumes on the next frame; in Unity isDone reports whether the real
        /// operation has finished.
        /// </summary>
        public bool isDone { get; internal set; } = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait
        {
            NextFrame,
            Seconds,
            EndOfFrame,
            Fixed,
            Other,
            Condition
        }

        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal Wait wait;
        internal double resumeAt;
        internal int stepFrame;
        internal Coroutine other;
        internal Func<bool> condition;
    }

    internal static class Scheduler
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Invocation> invokes = new List<Invocation>();

        private sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double at;
            internal float repeat;
            internal int addedFrame;
        }

        internal static void Clear()
        {
            coroutines.Clear();
            invokes.Clear();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // Runs the coroutine until its next yield and records what it waits for.
        private static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (c.done)
                {
                    return;
                }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        Finish(c);
                        return;
                    }
                    continue;
                }
                c.stepFrame = Time.frameCount;
                c.other = null;
                c.condition = null;
                object y = top.Current;
                switch (y)
                {
                    case null:
                        c.wait = Coroutine.Wait.NextFrame;
                        return;
                    case WaitForSeconds ws:
                        c.wait = Coroutine.Wait.Seconds;
                        c.resumeAt = PlayerLoop.scaledTime + ws.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        c.wait = Coroutine.Wait.EndOfFrame;
                        return;
                    case WaitForFixedUpdate _:
                        c.wait = Coroutine.Wait.Fixed;
                        return;
                    case Coroutine other:
                        if (other.done)
                        {
                            continue;
                        }
                        c.wait = Coroutine.Wait.Other;
                        c.other = other;
                        return;
                    case AsyncOperation op:
                        c.wait = Coroutine.Wait.Condition;
                        c.condition = () => op.isDone;
                        return;
                    case CustomYieldInstruction custom:
                        if (!custom.keepWaiting)
                        {
                            continue;
                        }
                        c.wait = Coroutine.Wait.Condition;
                        c.condition = () => !custom.keepWaiting;
                        return;
                    case IEnumerator nested:
                        c.stack.Push(nested);
                        continue;
                    default:
                        c.wait = Coroutine.Wait.NextFrame;
                        return;
                }
            }
        }

        private static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
            foreach (Coroutine waiter in coroutines.Where(w => !w.done && w.wait == Coroutine.Wait.Other && w.other == c).ToList())
            {
                Step(waiter);
            }
        }

        // Resumes the coroutines whose wait is over, for one phase of the frame.
        internal static void Resume(Coroutine.Wait phase)
        {
            int frame = Time.frameCount;
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done)
                {
                    continue;
                }
                bool ready;
                switch (c.wait)
                {
                    case Coroutine.Wait.NextFrame:
                        ready = phase == Coroutine.Wait.NextFrame && c.stepFrame < frame;
                        break;
                    case Coroutine.Wait.Seconds:
                        ready = phase == Coroutine.Wait.NextFrame && c.stepFrame < frame && PlayerLoop.scaledTime >= c.resumeAt - 1e-5;
                        break;
                    case Coroutine.Wait.EndOfFrame:
                        ready = phase == Coroutine.Wait.EndOfFrame;
                        break;
                    case Coroutine.Wait.Fixed:
                        ready = phase == Coroutine.Wait.Fixed && c.stepFrame < frame;
                        break;
                    case Coroutine.Wait.Condition:
                        ready = phase == Coroutine.Wait.NextFrame && c.stepFrame < frame && Check(c);
                        break;
                    default:
                        ready = false;
                        break;
                }
                if (ready)
                {
                    Step(c);
                }
            }
        }

        private static bool Check(Coroutine c)
        {
            try
            {
                return c.condition();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(c);
                return false;
            }
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && match(c)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        internal static void StopAll(MonoBehaviour owner) => Stop(owner, c => true);

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = PlayerLoop.scaledTime + time, repeat = repeat, addedFrame = Time.frameCount });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static void RunInvokes()
        {
            int frame = Time.frameCount;
            foreach (Invocation i in invokes.ToList())
            {
                if (!invokes.Contains(i) || i.addedFrame >= frame || PlayerLoop.scaledTime < i.at - 1e-5)
                {
                    continue;
                }
                if (i.repeat > 0f)
                {
                    i.at += i.repeat;
                }
                else
                {
                    invokes.Remove(i);
                }
                if (!i.owner.isDestroyed)
                {
                    if (!Messages.Send(i.owner, i.method))
                    {
                        Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                    }
                }
            }
        }
    }
}
