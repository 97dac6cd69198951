// Replacement for DOTween (Demigiant): the shortcut tweens on Unity objects (transform, camera, material, UI, sprite, audio mixer).
using System;
using System.Text;
using DG.Tweening.Core;
using DG.Tweening.Core.Surrogates;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>Shortcuts on engine objects; each tween has the object as target, so DOTween.Kill(object) / DOKill reach it.</summary>
    public static class ShortcutExtensions
    {
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration)
        {
            return Make.Color(target, () => target.color, v => target.color = v, endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return Make.Float(target, () => target.orthographicSize, v => target.orthographicSize = v, endValue, duration);
        }

        /// <summary>Kills the tweens that have this component as target; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            // The snapping argument is ignored in this stub, while DOTween rounds the tweened
            // value to whole numbers when it is true.
            return Axis(target, () => target.position, v => target.position = v, 1, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            // snapping is ignored here as well; DOTween would round the tweened x to whole
            // numbers.
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 0, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, () => target.localScale,
                (s, e, t) => target.localScale = Lerp.Of(s, e, t), endValue, duration, Lerp.Add);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 0, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 1, endValue, duration);
        }

        /// <summary>Rotates to world euler angles (Fast: the shortest way on each axis), or by them (the *AxisAdd modes).</summary>
        public static TweenerCore<QuaternionWrapper, Vector3Wrapper, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration,
            RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, mode);
        }

        public static TweenerCore<QuaternionWrapper, Vector3Wrapper, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration,
            RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, mode);
        }

        /// <summary>
        /// Punches the local position towards <paramref name="punch"/> and back, swinging (vibrato swings a second, each
        /// smaller and reversed by elasticity) until it rests where it started.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f,
            bool snapping = false)
        {
            int swings = Math.Max(2, (int)(vibrato * duration));
            elasticity = Math.Max(0f, Math.Min(1f, elasticity));
            Func<Vector3[]> points = () =>
            {
                Vector3 start = target.localPosition;
                Vector3[] p = new Vector3[swings + 1];
                p[0] = start;
                for (int i = 0; i < swings; i++)
                {
                    float amount = i == swings - 1 ? 0f : (1f - (float)i / swings) * (i % 2 == 1 ? -elasticity : 1f);
                    p[i + 1] = new Vector3(start.x + punch.x * amount, start.y + punch.y * amount, start.z + punch.z * amount);
                }
                return p;
            };
            // The snapping argument goes unused in this stub, while DOTween rounds the punched
            // position to whole numbers when it is true.
            var tween = new TweenerCore<Vector3, Vector3[], Vector3ArrayOptions>(target, points, (s, e, t) =>
            {
                float f = Math.Max(0f, Math.Min(1f, t)) * (s.Length - 1);
                int i = Math.Min((int)f, s.Length - 2);
                target.localPosition = Lerp.Of(s[i], s[i + 1], f - i);
            }, null, duration);
            tween.easeType = Ease.Linear;
            return tween;
        }

        /// <summary>Moves the local position along a path that starts where the transform is and runs through the waypoints.</summary>
        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform target, Vector3[] path, float duration,
            PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            Func<Path> getter = () =>
            {
                Vector3[] waypoints = new Vector3[path.Length + 1];
                waypoints[0] = target.localPosition;
                Array.Copy(path, 0, waypoints, 1, path.Length);
                return new Path(pathType, waypoints, resolution);
            };
            return new TweenerCore<Vector3, Path, PathOptions>(target, getter, (s, e, t) => target.localPosition = s.Evaluate(t), null, duration);
        }

        /// <summary>A tween of one axis (0 = x, 1 = y) of a vector property; the other axes are left to whoever else moves them.</summary>
        static TweenerCore<Vector3, Vector3, VectorOptions> Axis(Transform target, Func<Vector3> get, Action<Vector3> set, int axis, float endValue,
            float duration)
        {
            Vector3 end = axis == 0 ? new Vector3(endValue, 0f, 0f) : new Vector3(0f, endValue, 0f);
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, get, (s, e, t) =>
            {
                Vector3 v = get();
                if (axis == 0)
                {
                    v.x = Lerp.Of(s.x, e.x, t);
                }
                else
                {
                    v.y = Lerp.Of(s.y, e.y, t);
                }
                set(v);
            }, end, duration, Lerp.Add);
        }

        static TweenerCore<QuaternionWrapper, Vector3Wrapper, QuaternionOptions> Rotate(Transform target, Func<Vector3> get, Action<Vector3> set,
            Vector3 endValue, float duration, RotateMode mode)
        {
            // Both AxisAdd modes add to the euler angles read by the getter in the same way here,
            // whereas DOTween turns WorldAxisAdd about the world axes and LocalAxisAdd about the
            // transform's own axes.
            bool add = mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd;
            bool shortest = mode == RotateMode.Fast;
            return new TweenerCore<QuaternionWrapper, Vector3Wrapper, QuaternionOptions>(target, () => get(), (s, e, t) =>
            {
                Vector3 from = s, to = e;
                if (add)
                {
                    to = Lerp.Add(from, to);
                }
                else if (shortest && t != 1f)
                {
                    to = Lerp.Add(from, new Vector3(DeltaAngle(from.x, to.x), DeltaAngle(from.y, to.y), DeltaAngle(from.z, to.z)));
                }
                set(Lerp.Of(from, to, t));
            }, endValue, duration);
        }

        static float DeltaAngle(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f)
            {
                d -= 360f;
            }
            else if (d < -180f)
            {
                d += 360f;
            }
            return d;
        }
    }

    public static class ShortcutExtensions43
    {
        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return Make.Color(target, () => target.color, v => target.color = v, endValue, duration);
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Make.Float(target, () => target.alpha, v => target.alpha = v, endValue, duration);
        }

        /// <summary>Fades the graphic's alpha only (its RGB stays free for a DOColor running at the same time).</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return new TweenerCore<Color, float, ColorOptions>(target, () => target.color.a, (s, e, t) =>
            {
                Color c = target.color;
                c.a = Lerp.Of(s, e, t);
                target.color = c;
            }, endValue, duration);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return Make.Color(target, () => target.color, v => target.color = v, endValue, duration);
        }

        public static Tweener DOMinSize(this LayoutElement target, Vector2 endValue, float duration, bool snapping = false)
        {
            Func<Vector2> getter = () => new Vector2(target.minWidth, target.minHeight);
            // snapping is ignored in this stub, whereas DOTween rounds the width and height to
            // whole numbers when it is set.
            return new TweenerCore<Vector2, Vector2, VectorOptions>(target, getter, (s, e, t) =>
            {
                Vector2 v = Lerp.Of(s, e, t);
                target.minWidth = v.x;
                target.minHeight = v.y;
            }, endValue, duration);
        }

        /// <summary>
        /// Types <paramref name="endValue"/> over the text: the first characters of the end text replace the start text as time goes.
        /// With rich text the tags are kept whole and do not count as characters; a scramble mode fills the rest with random characters.
        /// </summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true,
            ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            return new TweenerCore<string, string, StringOptions>(target, () => target.text,
                (s, e, t) => target.text = TextTyper.Type(s, e, t, richTextEnabled, scrambleMode), endValue ?? string.Empty, duration);
        }
    }

    public static class ShortcutExtensions50
    {
        /// <summary>Tweens an exposed parameter of the mixer (read with GetFloat, written with SetFloat).</summary>
        public static Tweener DOSetFloat(this AudioMixer target, string floatName, float endValue, float duration)
        {
            Func<float> getter = () =>
            {
                float value;
                target.GetFloat(floatName, out value);
                return value;
            };
            return Make.Float(target, getter, v => target.SetFloat(floatName, v), endValue, duration);
        }
    }

    /// <summary>Tweeners of plain values read by a getter and written by a setter.</summary>
    internal static class Make
    {
        internal static TweenerCore<float, float, FloatOptions> Float(object target, Func<float> get, Action<float> set, float end, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(target, get, (s, e, t) => set(Lerp.Of(s, e, t)), end, duration);
        }

        internal static TweenerCore<Color, Color, ColorOptions> Color(object target, Func<Color> get, Action<Color> set, Color end, float duration)
        {
            return new TweenerCore<Color, Color, ColorOptions>(target, get, (s, e, t) => set(Lerp.Of(s, e, t)), end, duration);
        }
    }

    /// <summary>The text typed at a progress between a start and an end text.</summary>
    internal static class TextTyper
    {
        const string ScrambleAll = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        internal static string Type(string start, string end, float t, bool rich, ScrambleMode mode)
        {
            start = start ?? string.Empty;
            if (t >= 1f)
            {
                return end;
            }
            if (t <= 0f)
            {
                return start;
            }
            int endLength = Visible(end, rich).Length;
            int typed = Math.Min(endLength, (int)Math.Round(endLength * t));
            StringBuilder sb = new StringBuilder();
            int shown = 0;
            for (int i = 0; i < end.Length; i++)
            {
                if (rich && end[i] == '<' && end.IndexOf('>', i) > i)
                {
                    int close = end.IndexOf('>', i);
                    sb.Append(end, i, close - i + 1);
                    i = close;
                }
                else if (shown < typed)
                {
                    sb.Append(end[i]);
                    shown++;
                }
            }
            if (mode != ScrambleMode.None)
            {
                for (int i = typed; i < endLength; i++)
                {
                    sb.Append(ScrambleAll[UnityEngine.Random.Range(0, ScrambleAll.Length)]);
                }
                return sb.ToString();
            }
            string rest = Visible(start, rich);
            int upTo = Math.Min(rest.Length, (int)Math.Round(rest.Length * (1f - t)));
            if (upTo > typed)
            {
                sb.Append(rest, typed, upTo - typed);
            }
            return sb.ToString();
        }

        /// <summary>The characters shown: with rich text, the text without its tags.</summary>
        static string Visible(string s, bool rich)
        {
            if (!rich)
            {
                return s;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                int close = s[i] == '<' ? s.IndexOf('>', i) : -1;
                if (close > i)
                {
                    i = close;
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }
    }
}
