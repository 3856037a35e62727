// Stand-in of the DOTween plug-in (DG.Tweening): only what SteamDWDLL calls.
// A tween plays by itself (as DOTween's default autoplay), moves its value from the start value
// (taken on its first step) to the end value over its duration on the engine's frames (through
// EngineLoop.FrameHook), with DOTween's default ease (OutQuad), then calls OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal bool playing = true;
        internal bool started;
        internal bool killed;
        internal TweenCallback onComplete;

        internal abstract bool TargetAlive { get; }
        internal abstract void Begin();
        internal abstract void Apply(float t);

        internal void Step(float dt)
        {
            if (killed || !playing) return;
            if (!TargetAlive) { killed = true; return; }
            if (!started) { started = true; Begin(); }
            elapsed += dt;
            if (elapsed >= duration) Finish();
            else
            {
                float t = elapsed / duration;
                Apply(1f - (1f - t) * (1f - t)); // OutQuad
            }
        }

        void Finish()
        {
            if (!started) { started = true; Begin(); }
            Apply(1f);
            killed = true;
            TweenCallback cb = onComplete;
            if (cb != null) cb();
        }
    }

    public abstract class Tweener : Tween { }

    internal sealed class ValueTweener<T> : Tweener
    {
        readonly UnityEngine.Object target;
        readonly Func<T> getter;
        readonly Action<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly T endValue;
        T startValue;

        internal ValueTweener(UnityEngine.Object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            TweenManager.Add(this);
        }

        internal override bool TargetAlive { get { return target; } }
        internal override void Begin() { startValue = getter(); }
        internal override void Apply(float t) { setter(t >= 1f ? endValue : lerp(startValue, endValue, t)); }
    }

    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween t)
        {
            lock (tweens)
            {
                if (!hooked)
                {
                    hooked = true;
                    EngineLoop.FrameHook += Update;
                    EngineLoop.ResetHook += () => { lock (tweens) tweens.Clear(); };
                }
                tweens.Add(t);
            }
        }

        static void Update(float dt)
        {
            Tween[] all;
            lock (tweens) { tweens.RemoveAll(t => t.killed); all = tweens.ToArray(); }
            foreach (Tween t in all)
            {
                try { t.Step(dt); }
                catch (Exception e) { t.killed = true; UnityEngine.Debug.LogException(e); }
            }
        }

        internal static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
        internal static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return new Vector2(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t)); }
        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t)); }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (!t.killed) t.playing = true; return t; }
    }

    /// <summary>
    /// In this stub every snapping argument is ignored, unlike DOTween, which rounds the tweened
    /// values to whole numbers when snapping is true.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector3>(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, TweenManager.Lerp);
        }
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.localPosition.x,
                x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration, TweenManager.Lerp);
        }
    }

    public static class DOTweenModuleUI
    {
        static Tweener Fade(Graphic target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.color.a,
                a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration, TweenManager.Lerp);
        }
        public static Tweener DOFade(this Image target, float endValue, float duration) { return Fade(target, endValue, duration); }
        public static Tweener DOFade(this Text target, float endValue, float duration) { return Fade(target, endValue, duration); }
        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<Vector2>(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, TweenManager.Lerp);
        }
    }
}

namespace DG { internal static class NamespacePlaceholder { } }
namespace DG.Tweening.Core { internal static class NamespacePlaceholder { } }
namespace DG.Tweening.Core.Enums { internal static class NamespacePlaceholder { } }
namespace DG.Tweening.Core.Easing { internal static class NamespacePlaceholder { } }
namespace DG.Tweening.Plugins { internal static class NamespacePlaceholder { } }
namespace DG.Tweening.Plugins.Core { internal static class NamespacePlaceholder { } }
namespace DG.Tweening.Plugins.Core.PathCore { internal static class NamespacePlaceholder { } }
namespace DG.Tweening.Plugins.Options { internal static class NamespacePlaceholder { } }
