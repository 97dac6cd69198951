// Stand-in for Unity's player loop and Time: simulated 1/30 s frames, Unity's message order, the scene's roots.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        /// <summary>
        /// Every frame advances time by exactly this step, 30 frames per simulated second, unlike
        /// Unity, where the frame length follows real elapsed time.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        public static event Action Tick;
        public static event Action Resetting;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        private static readonly List<(Object obj, double at)> pendingDestroys = new List<(Object, double)>();
        internal static int frameCount;
        internal static double scaledTime;
        internal static double unscaledTime;
        internal static double fixedTime;
        internal static float timeScale = 1f;
        internal static bool inFixedUpdate;

        // Every GameObject of the scene, depth first in scene order.
        internal static IEnumerable<GameObject> AllGameObjects(bool activeOnly)
        {
            foreach (GameObject root in roots.ToList())
            {
                foreach (Transform t in root.transform.SelfAndDescendants())
                {
                    GameObject go = t.gameObject;
                    if (!go.isDestroyed && (!activeOnly || go.activeInHierarchy))
                    {
                        yield return go;
                    }
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (pendingDestroys.Any(p => ReferenceEquals(p.obj, obj)))
            {
                return;
            }
            pendingDestroys.Add((obj, scaledTime + t));
        }

        private static void SendAll(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.started && mb.isActiveAndEnabled)
                {
                    Messages.Send(mb, message);
                }
            }
        }

        private static void RunStarts()
        {
            while (startQueue.Count > 0)
            {
                List<MonoBehaviour> batch = startQueue.ToList();
                startQueue.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    mb.startQueued = false;
                    if (!mb.started && mb.isActiveAndEnabled)
                    {
                        mb.started = true;
                        Messages.Send(mb, "Start");
                    }
                }
            }
        }

        // Each handler runs on its own: one that throws is logged and the others still run.
        private static void Raise(Action e)
        {
            foreach (Delegate handler in e?.GetInvocationList() ?? new Delegate[0])
            {
                Messages.Guard((Action)handler);
            }
        }

        // One frame in Unity's order.
        public static void Frame()
        {
            frameCount++;
            scaledTime += FrameTime * timeScale;
            unscaledTime += FrameTime;
            Input.BeginFrame();
            GUI.BeginFrame();
            RunStarts();
            while (Time.fixedDeltaTime > 0f && fixedTime + Time.fixedDeltaTime <= scaledTime + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                inFixedUpdate = true;
                SendAll("FixedUpdate");
                Scheduler.Resume(Coroutine.Wait.Fixed);
                inFixedUpdate = false;
            }
            SendAll("Update");
            Scheduler.RunInvokes();
            Scheduler.Resume(Coroutine.Wait.NextFrame);
            Raise(Tick);
            SendAll("LateUpdate");
            GUI.inOnGUI = true;
            SendAll("OnGUI");
            GUI.inOnGUI = false;
            Scheduler.Resume(Coroutine.Wait.EndOfFrame);
            DestroyPending();
            GUI.EndFrame();
            Input.EndFrame();
        }

        private static void DestroyPending()
        {
            foreach (var p in pendingDestroys.ToList())
            {
                if (p.at <= scaledTime + 1e-5)
                {
                    pendingDestroys.Remove(p);
                    Object.DestroyImmediate(p.obj);
                }
            }
        }

        // Runs frames until that much simulated time has passed.
        public static void Wait(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
            for (int i = 0; i < frames && !Application.quitting; i++)
            {
                Frame();
            }
        }

        // Sends OnApplicationPause/OnApplicationFocus as when the app goes to (or returns from) the background.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in behaviours.ToList().Where(b => b.isActiveAndEnabled))
            {
                Messages.Send(mb, "OnApplicationFocus", !paused);
            }
            foreach (MonoBehaviour mb in behaviours.ToList().Where(b => b.isActiveAndEnabled))
            {
                Messages.Send(mb, "OnApplicationPause", paused);
            }
        }

        internal static void SendApplicationQuit()
        {
            foreach (MonoBehaviour mb in behaviours.ToList().Where(b => b.isActiveAndEnabled))
            {
                Messages.Send(mb, "OnApplicationQuit");
            }
        }

        // Destroys every object and resets time, input, PlayerPrefs' cache and the quit flag (tests call it between tests).
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList())
            {
                Object.DestroyImmediate(go);
            }
            roots.Clear();
            behaviours.Clear();
            startQueue.Clear();
            pendingDestroys.Clear();
            Scheduler.Clear();
            Raise(Resetting);
            frameCount = 0;
            scaledTime = unscaledTime = fixedTime = 0;
            timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            Input.Reset();
            Random.ResetSeed();
            GUI.Reset();
            PlayerPrefs.ResetCache();
            Application.Reset();
            EventSystems.EventSystem.current = null;
            Resources.Clear();
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime => PlayerLoop.inFixedUpdate ? fixedDeltaTime : FrameTimeScaled;
        private static float FrameTimeScaled => PlayerLoop.FrameTime * PlayerLoop.timeScale;

        public static float unscaledDeltaTime => PlayerLoop.FrameTime;
        /// <summary>
        /// Gives the frame's scaled time even during FixedUpdate, unlike Unity, which returns the
        /// fixed-step time (Time.fixedTime) when read inside FixedUpdate.
        /// </summary>
        public static float time => (float)PlayerLoop.scaledTime;

        public static float unscaledTime => (float)PlayerLoop.unscaledTime;
        /// <summary>
        /// Counts simulated frames, the same as unscaledTime, rather than wall-clock seconds as
        /// Unity does, so a slow or paused host does not move it.
        /// </summary>
        public static float realtimeSinceStartup => (float)PlayerLoop.unscaledTime;
        public static int frameCount => PlayerLoop.frameCount;

        public static float timeScale
        {
            get { return PlayerLoop.timeScale; }
            set { PlayerLoop.timeScale = Math.Max(0f, value); }
        }
    }
}
