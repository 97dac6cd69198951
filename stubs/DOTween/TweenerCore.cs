// Replacement for DOTween (Demigiant): the typed tweener, its option types, rotation surrogates, paths and the settings asset.
using System;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

namespace DG.Tweening.Core
{
    /// <summary>
    /// A tweener of a <typeparamref name="T1"/> value whose start and end are <typeparamref name="T2"/>.
    /// The shortcut that makes it hands over how to read the start, how to write the value at a progress t
    /// (0 = start, 1 = end, beyond for Incremental loops) and, when SetRelative is allowed, how to add an offset.
    /// </summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T2 startValue;
        public T2 endValue;

        readonly Func<T2> getter;
        readonly Action<T2, T2, float> apply;
        readonly Func<T2, T2, T2> add;

        internal TweenerCore(object target, Func<T2> getter, Action<T2, T2, float> apply, T2 endValue, float duration, Func<T2, T2, T2> add = null)
        {
            this.target = target;
            this.getter = getter;
            this.apply = apply;
            this.add = add;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal override void Startup()
        {
            if (fromApplied)
            {
                return;
            }
            startValue = getter();
            if (isRelative && add != null)
            {
                endValue = add(startValue, endValue);
            }
        }

        internal override void SetFrom()
        {
            T2 current = getter();
            startValue = isRelative && add != null ? add(current, endValue) : endValue;
            endValue = current;
            fromApplied = true;
            Write(0f);
        }

        internal override void ApplyLoop(int loopIndex, float position)
        {
            Write(Progress(loopIndex, position));
        }

        internal override void RewindValues()
        {
            Write(0f);
        }

        /// <summary>Writes the value; as in DOTween's safe mode a failing write (e.g. a destroyed target) drops the tween.</summary>
        void Write(float t)
        {
            try
            {
                if (!TargetGone)
                {
                    apply(startValue, endValue, t);
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: a tween's target could not be set and the tween was dropped > " + e.Message);
                Despawn();
            }
        }
    }

    /// <summary>The DOTween settings asset (TypeSafe lists it among the resources).</summary>
    public class DOTweenSettings : ScriptableObject
    {
    }
}

namespace DG.Tweening.Core.Surrogates
{
    /// <summary>Surrogate for Quaternion in rotation tweens.</summary>
    public struct QuaternionWrapper
    {
        public Quaternion value;

        public static implicit operator Quaternion(QuaternionWrapper v)
        {
            return v.value;
        }

        public static implicit operator QuaternionWrapper(Quaternion v)
        {
            return new QuaternionWrapper { value = v };
        }
    }

    /// <summary>Surrogate for Vector3 (euler angles) in rotation tweens.</summary>
    public struct Vector3Wrapper
    {
        public Vector3 value;

        public static implicit operator Vector3(Vector3Wrapper v)
        {
            return v.value;
        }

        public static implicit operator Vector3Wrapper(Vector3 v)
        {
            return new Vector3Wrapper { value = v };
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    // The plug-in options: only type markers here (the shortcuts keep their settings themselves).
    public struct ColorOptions
    {
    }

    /// <summary>
    /// Unlike DOTween's FloatOptions, which holds a snapping setting, this struct has no fields, so
    /// code that reads or sets those option fields will not build here.
    /// </summary>
    public struct FloatOptions
    {
    }

    public struct VectorOptions
    {
    }

    public struct StringOptions
    {
    }

    public struct PathOptions
    {
    }

    public struct QuaternionOptions
    {
    }

    public struct Vector3ArrayOptions
    {
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>
    /// A path through waypoints (straight segments, or a Catmull-Rom curve through them), walked at constant speed:
    /// each segment is sampled <c>resolution</c> times and a progress t maps to a distance along the samples.
    /// </summary>
    public class Path
    {
        readonly Vector3[] samples;
        readonly float[] distances;

        internal Path(PathType type, Vector3[] waypoints, int resolution)
        {
            int steps = type == PathType.CatmullRom ? Math.Max(1, resolution) : 1;
            int segments = Math.Max(0, waypoints.Length - 1);
            samples = new Vector3[segments * steps + 1];
            distances = new float[samples.Length];
            samples[0] = waypoints[0];
            for (int i = 0; i < segments; i++)
            {
                Vector3 p0 = waypoints[Math.Max(0, i - 1)];
                Vector3 p1 = waypoints[i];
                Vector3 p2 = waypoints[i + 1];
                Vector3 p3 = waypoints[Math.Min(waypoints.Length - 1, i + 2)];
                for (int j = 1; j <= steps; j++)
                {
                    float u = (float)j / steps;
                    int k = i * steps + j;
                    samples[k] = j == steps ? p2 : new Vector3(CatmullRom(p0.x, p1.x, p2.x, p3.x, u), CatmullRom(p0.y, p1.y, p2.y, p3.y, u),
                        CatmullRom(p0.z, p1.z, p2.z, p3.z, u));
                    distances[k] = distances[k - 1] + Distance(samples[k - 1], samples[k]);
                }
            }
        }

        internal Vector3 Evaluate(float t)
        {
            float total = distances[distances.Length - 1];
            if (t <= 0f || total <= 0f)
            {
                return t >= 1f ? samples[samples.Length - 1] : samples[0];
            }
            if (t >= 1f)
            {
                return samples[samples.Length - 1];
            }
            float d = t * total;
            int k = 1;
            while (k < distances.Length - 1 && distances[k] < d)
            {
                k++;
            }
            float span = distances[k] - distances[k - 1];
            float f = span > 0f ? (d - distances[k - 1]) / span : 1f;
            return Lerp.Of(samples[k - 1], samples[k], f);
        }

        static float CatmullRom(float p0, float p1, float p2, float p3, float u)
        {
            return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u * u + (3f * p1 - p0 - 3f * p2 + p3) * u * u * u);
        }

        static float Distance(Vector3 a, Vector3 b)
        {
            float x = b.x - a.x, y = b.y - a.y, z = b.z - a.z;
            return (float)Math.Sqrt(x * x + y * y + z * z);
        }
    }
}

namespace DG.Tweening
{
    /// <summary>Unclamped interpolation between start and end (exact at t = 0 and t = 1).</summary>
    internal static class Lerp
    {
        internal static float Of(float s, float e, float t)
        {
            return t == 1f ? e : t == 0f ? s : s + (e - s) * t;
        }

        internal static Vector2 Of(Vector2 s, Vector2 e, float t)
        {
            return new Vector2(Of(s.x, e.x, t), Of(s.y, e.y, t));
        }

        internal static Vector3 Of(Vector3 s, Vector3 e, float t)
        {
            return new Vector3(Of(s.x, e.x, t), Of(s.y, e.y, t), Of(s.z, e.z, t));
        }

        internal static Color Of(Color s, Color e, float t)
        {
            return new Color(Of(s.r, e.r, t), Of(s.g, e.g, t), Of(s.b, e.b, t), Of(s.a, e.a, t));
        }

        internal static Vector3 Add(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }
}
