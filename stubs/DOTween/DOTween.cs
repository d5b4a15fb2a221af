// Stand-in for DOTween (no DOTween here): eased tweens on Transform and UI Image in scaled game time, run by a hidden persistent object.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using V3Tween = DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.Options.VectorOptions>;
using ColorTween = DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, InOutQuad, InOutCubic, InBack, OutBack, InOutBack }
    public enum PathType { CatmullRom }
    public enum PathMode { Ignore }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Action start;
        internal Action<float> apply;
        bool started;

        // Advances by dt; true once finished (end value set) or killed (target destroyed).
        internal bool Step(float dt)
        {
            if (target == null) return true;
            if (!started) { started = true; start(); }
            elapsed += dt;
            float p = duration > 0 ? elapsed / duration : 1;
            apply(p >= 1 ? 1 : Eval(ease, p));
            return p >= 1;
        }

        static float Eval(Ease e, float t)
        {
            const float s = 1.70158f, s2 = s * 1.525f;
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InOutQuad: return t < .5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.InOutCubic: return t < .5f ? 4 * t * t * t : 1 + 4 * (t - 1) * (t - 1) * (t - 1);
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                case Ease.InOutBack:
                    t *= 2;
                    if (t < 1) return .5f * t * t * ((s2 + 1) * t - s2);
                    t -= 2; return .5f * (t * t * ((s2 + 1) * t + s2) + 2);
                default: return -t * (t - 2);
            }
        }
    }

    public class Tweener : Tween { }

    public static class DOTweenExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static V3Tween DOScale(this Transform t, Vector3 end, float d)
        { Vector3 a = default; return Go(new V3Tween(), t, d, () => a = t.localScale, e => t.localScale = Lerp(a, end, e)); }

        public static V3Tween DOScaleY(this Transform t, float end, float d)
        {
            float a = 0;
            return Go(new V3Tween(), t, d, () => a = t.localScale.y, e => { var s = t.localScale; s.y = F(a, end, e); t.localScale = s; });
        }

        /// <summary>
        /// The snapping argument is ignored here. In DOTween, snapping rounds every tweened value
        /// to a whole number.
        /// </summary>
        public static V3Tween DOMove(this Transform t, Vector3 end, float d, bool snapping = false)
        { Vector3 a = default; return Go(new V3Tween(), t, d, () => a = t.position, e => t.position = Lerp(a, end, e)); }

        // Fast rotation: each Euler axis turns the short way round.
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform t, Vector3 end, float d)
        {
            Vector3 a = default, diff = default;
            return Go(new TweenerCore<Quaternion, Vector3, QuaternionOptions>(), t, d,
                () => { a = t.eulerAngles; diff = new Vector3(Turn(a.x, end.x), Turn(a.y, end.y), Turn(a.z, end.z)); },
                e => t.eulerAngles = e == 1 ? end : new Vector3(a.x + diff.x * e, a.y + diff.y * e, a.z + diff.z * e));
        }

        // World-space path from the current position through the waypoints.
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform t, Vector3[] path, float d, PathType pathType, PathMode pathMode, int resolution, Color gizmoColor)
        {
            Path p = null;
            // The path type, resolution and gizmo colour are ignored, and time goes by segment
            // count. DOTween instead spreads time over the path's length, so the speed along the
            // path stays even.
            return Go(new TweenerCore<Vector3, Path, PathOptions>(), t, d, () => p = new Path(t.position, path), e => t.position = p.Point(e));
        }

        // Local position jumps by a fading offset, turning by the golden angle vibrato times a second, back to the start at the end.
        public static Tweener DOShakePosition(this Transform t, float d, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            Vector3 a = default;
            // The randomness and snapping arguments are ignored, so every shake follows the same
            // fixed sequence of directions. DOTween picks each direction at random within the
            // randomness angle.
            return Go(new Tweener { ease = Ease.Linear }, t, d, () => a = t.localPosition, p =>
            {
                float amp = p >= 1 ? 0 : strength * (fadeOut ? 1 - p : 1), ang = (int)(p * d * vibrato) * 2.39996f;
                t.localPosition = p >= 1 ? a : new Vector3(a.x + amp * MathF.Cos(ang), a.y + amp * MathF.Sin(ang), a.z);
            });
        }

        // Local rotation swings vibrato half-waves around the start, decaying to it; elasticity scales the back swings.
        public static Tweener DOPunchRotation(this Transform t, Vector3 punch, float d, int vibrato, float elasticity)
        {
            Vector3 a = default;
            return Go(new Tweener { ease = Ease.Linear }, t, d, () => a = t.localEulerAngles, p =>
            {
                float f = MathF.Sin(MathF.PI * vibrato * p) * (1 - p);
                if (f < 0) f *= elasticity;
                t.localEulerAngles = p >= 1 ? a : new Vector3(a.x + punch.x * f, a.y + punch.y * f, a.z + punch.z * f);
            });
        }

        public static ColorTween DOFade(this Image img, float end, float d)
        {
            float a = 0;
            return Go(new ColorTween(), img, d, () => a = img.color.a, e => { var c = img.color; c.a = F(a, end, e); img.color = c; });
        }

        public static ColorTween DOColor(this Image img, Color end, float d)
        {
            Color a = default;
            return Go(new ColorTween(), img, d, () => a = img.color,
                e => img.color = e == 1 ? end : new Color(F(a.r, end.r, e), F(a.g, end.g, e), F(a.b, end.b, e), F(a.a, end.a, e)));
        }

        static T Go<T>(T tw, UnityEngine.Object target, float d, Action start, Action<float> apply) where T : Tween
        {
            tw.target = target; tw.duration = d; tw.start = start; tw.apply = apply;
            TweenRunner.Add(tw);
            return tw;
        }

        static float F(float a, float b, float e) => e == 1 ? b : a + (b - a) * e;
        static Vector3 Lerp(Vector3 a, Vector3 b, float e) => e == 1 ? b : new Vector3(F(a.x, b.x, e), F(a.y, b.y, e), F(a.z, b.z, e));
        static float Turn(float from, float to) { float x = (to - from) % 360; return x > 180 ? x - 360 : x < -180 ? x + 360 : x; }
    }

    // The hidden driver: one per world, made on first use, kept across scene loads, remade after Engine.Reset.
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner inst;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (inst == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                inst = go.AddComponent<TweenRunner>();
            }
            inst.tweens.Add(t);
        }

        void Update()
        {
            float dt = Time.deltaTime;
            for (int i = 0; i < tweens.Count; i++)
                if (tweens[i].Step(dt)) tweens.RemoveAt(i--);
        }
    }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct { }
}

namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions { }
    public struct QuaternionOptions { }
    public struct ColorOptions { }
    public struct PathOptions { }
}

namespace DG.Tweening.Plugins
{
    // Catmull-Rom curve through the start point and the waypoints, one equal share of the tween per segment.
    public class Path
    {
        readonly Vector3[] p;

        public Path(Vector3 start, Vector3[] waypoints)
        {
            p = new Vector3[waypoints.Length + 1];
            p[0] = start;
            waypoints.CopyTo(p, 1);
        }

        public Vector3 Point(float e)
        {
            int n = p.Length - 1;
            if (e >= 1 || n == 0) return p[n];
            int s = Math.Clamp((int)(e * n), 0, n - 1);
            float u = e * n - s;
            Vector3 a = p[Math.Max(s - 1, 0)], b = p[s], c = p[s + 1], d = p[Math.Min(s + 2, n)];
            float K(float a, float b, float c, float d) => .5f * (2 * b + (c - a) * u + (2 * a - 5 * b + 4 * c - d) * u * u + (3 * b - a - 3 * c + d) * u * u * u);
            return new Vector3(K(a.x, b.x, c.x, d.x), K(a.y, b.y, c.y, d.y), K(a.z, b.z, c.z, d.z));
        }
    }
}
