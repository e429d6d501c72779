// Stand-in for DOTween (DG.Tweening): tweens and sequences that move transforms over their duration with the frames.
// A created tween plays at once (from the next frame) unless paused, honours delay, loops, ease and SetUpdate(true)
// (unscaled time), fires OnComplete and is then killed. A hidden driver object steps them in its Update.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Models DOTween with fewer features. Eases, rotate modes and loop types are cut down, and
    /// punch and shake follow simple sine curves instead of DOTween's own paths.
    /// </summary>
    public delegate void TweenCallback();

    /// <summary>
    /// Only four eases exist in this stub, while DOTween has many more.
    /// </summary>
    public enum Ease { Linear, OutQuad, InBack, OutBack }
    /// <summary>
    /// Only two rotate modes exist here, while DOTween also has FastBeyond360 and WorldAxisAdd.
    /// </summary>
    public enum RotateMode { Fast = 0, LocalAxisAdd = 3 }

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, delayElapsed, elapsed;
        internal int loops = 1, loop;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled, playing = true, started, complete, killed;
        internal TweenCallback onComplete;

        internal float LoopsDuration { get { return duration * Math.Max(loops, 1); } }

        // Captures the start values (when the tween first runs) and shows the tween at `time` into the current loop.
        internal abstract void Startup();
        internal abstract void Render(float time);
        internal virtual void ResetLoop() { }

        // Advances a playing tween; true when it reached its end in this step.
        internal bool Step(float delta)
        {
            if (killed || !playing || complete) return false;
            if (delayElapsed < delay)
            {
                delayElapsed += delta;
                if (delayElapsed < delay) return false;
                delta = delayElapsed - delay;
                delayElapsed = delay;
            }
            return Goto(elapsed + delta, true);
        }

        // Shows the tween at `time` after its delay; past the end of the last loop it completes (true).
        internal bool Goto(float time, bool callbacks)
        {
            if (!started) { started = true; Startup(); }
            elapsed = time;
            if (loops >= 0 && time >= LoopsDuration)
            {
                if (loop < Math.Max(loops, 1) - 1) { loop = Math.Max(loops, 1) - 1; ResetLoop(); }
                Render(duration);
                complete = true;
                playing = false;
                if (callbacks && onComplete != null)
                {
                    try { onComplete(); }
                    catch (Exception e) { Runtime.Report(e); }
                }
                return true;
            }
            int now = duration > 0f ? (int)(time / duration) : 0;
            if (now != loop) { loop = now; ResetLoop(); }
            Render(time - now * duration);
            return false;
        }

        internal void DoRewind(bool includeDelay)
        {
            if (started) { loop = 0; ResetLoop(); Render(0f); }
            elapsed = 0f;
            complete = false;
            playing = false;
            if (includeDelay) delayElapsed = 0f;
        }

        internal void DoComplete()
        {
            if (killed || complete || loops < 0) return;
            Goto(LoopsDuration, false);
            DOTween.Kill(this);
        }

        internal float Eased(float t)
        {
            const float c1 = 1.70158f, c3 = c1 + 1f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InBack: return c3 * t * t * t - c1 * t * t;
                case Ease.OutBack: return 1f + c3 * (t - 1f) * (t - 1f) * (t - 1f) + c1 * (t - 1f) * (t - 1f);
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> setup;
        Action<float> apply;

        // `setup` reads the start value and returns what sets the value for an eased factor (0 start, 1 end).
        internal Tweener(object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            this.duration = duration;
            this.setup = setup;
        }
        internal override void Startup() { apply = setup(); }
        internal override void Render(float time) { apply(Eased(duration > 0f ? Mathf.Clamp01(time / duration) : 1f)); }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        internal Sequence() { ease = Ease.Linear; }

        internal void Add(float at, Tween t)
        {
            if (t == null || t.killed) return;
            DOTween.Detach(t);
            items.Add(new KeyValuePair<float, Tween>(at, t));
            duration = Math.Max(duration, at + t.delay + t.LoopsDuration);
        }

        internal override void Startup() { }
        // Each nested tween runs from its place in the sequence; ones not reached yet wait (and start from the values
        // the earlier ones leave).
        internal override void Render(float time)
        {
            // No ease is applied to the sequence's own time, so SetEase on a sequence has no
            // effect in this stub, unlike DOTween, which eases a sequence's timeline.
            foreach (KeyValuePair<float, Tween> item in items)
            {
                Tween t = item.Value;
                float local = time - item.Key - t.delay;
                if (local < 0f || t.complete) continue;
                t.Goto(Math.Min(local, t.LoopsDuration), true);
            }
        }
        internal override void ResetLoop()
        {
            for (int i = items.Count - 1; i >= 0; i--) items[i].Value.DoRewind(true);
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> active = new List<Tween>();
        static GameObject driver;

        public static Sequence Sequence() { return Add(new Sequence()); }

        internal static T Add<T>(T t) where T : Tween
        {
            if (!driver)
            {
                active.Clear();
                driver = new GameObject("[DOTween]") { hideFlags = HideFlags.HideInHierarchy };
                driver.AddComponent<DOTweenDriver>();
                UnityEngine.Object.DontDestroyOnLoad(driver);
            }
            active.Add(t);
            return t;
        }
        internal static void Detach(Tween t) { active.Remove(t); }
        internal static void Kill(Tween t) { t.killed = true; active.Remove(t); }

        internal static int ForTarget(object target, Action<Tween> action)
        {
            int n = 0;
            foreach (Tween t in active.ToArray()) if (!t.killed && ReferenceEquals(t.target, target)) { action(t); n++; }
            return n;
        }

        internal static void Tick()
        {
            foreach (Tween t in active.ToArray())
            {
                if (t.killed) continue;
                UnityEngine.Object o = t.target as UnityEngine.Object;
                if (!ReferenceEquals(o, null) && !o) { Kill(t); continue; }
                if (t.Step(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)) Kill(t);
            }
        }
    }

    sealed class DOTweenDriver : MonoBehaviour
    {
        void Update() { DOTween.Tick(); }
    }

    public static class ShortcutExtensions
    {
        static Tweener Make(Transform t, float duration, Func<Action<float>> setup) { return DOTween.Add(new Tweener(t, duration, setup)); }
        static Vector3 Towards(Vector3 a, Vector3 b, float f) { return Vector3.LerpUnclamped(a, b, f); }
        static float Shortest(float from, float to) { float d = (to - from) % 360f; return d > 180f ? d - 360f : d < -180f ? d + 360f : d; }
        /// <summary>
        /// In Fast mode this stub takes the shortest way on each Euler axis separately, while
        /// DOTween's Fast turns by the shortest rotation as a whole. In LocalAxisAdd mode it adds
        /// the value to the Euler angles instead of rotating about the local axes as DOTween does.
        /// </summary>
        static Vector3 RotationDelta(Vector3 start, Vector3 end, RotateMode mode)
        {
            if (mode == RotateMode.Fast) return new Vector3(Shortest(start.x, end.x), Shortest(start.y, end.y), Shortest(start.z, end.z));
            return end;
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, duration, () => { Vector3 s = target.position; return f => target.position = Towards(s, endValue, f); });
        }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, duration, () => { Vector3 s = target.localPosition; return f => target.localPosition = Towards(s, endValue, f); });
        }
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                float s = target.localPosition.x;
                return f => { Vector3 p = target.localPosition; p.x = s + (endValue - s) * f; target.localPosition = p; };
            });
        }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                float s = target.localPosition.y;
                return f => { Vector3 p = target.localPosition; p.y = s + (endValue - s) * f; target.localPosition = p; };
            });
        }
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Make(target, duration, () =>
            {
                Vector3 s = target.eulerAngles, d = RotationDelta(s, endValue, mode);
                return f => target.eulerAngles = s + d * f;
            });
        }
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Make(target, duration, () =>
            {
                Vector3 s = target.localEulerAngles, d = RotationDelta(s, endValue, mode);
                return f => target.localEulerAngles = s + d * f;
            });
        }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, duration, () => { Vector3 s = target.localScale; return f => target.localScale = Towards(s, endValue, f); });
        }
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }
        // Swings `vibrato` times around the start rotation, dying out, and ends where it began.
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Tweener tw = Make(target, duration, () =>
            {
                Vector3 s = target.localEulerAngles;
                return f =>
                {
                    // A single sine wave fading linearly to zero stands in for DOTween's punch,
                    // which follows a path of separate, decaying steps.
                    float swing = Mathf.Sin(f * Mathf.PI * Math.Max(vibrato, 1)) * (1f - f);
                    target.localEulerAngles = s + punch * (swing < 0f ? swing * elasticity : swing);
                };
            });
            tw.ease = Ease.Linear;
            return tw;
        }
        // Shakes around the start rotation, each axis at its own pace, and ends where it began.
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Tweener tw = Make(target, duration, () =>
            {
                Vector3 s = target.localEulerAngles;
                // DOTween picks a new random direction for each shake step. Here one random phase,
                // fixed when the tween starts, and a fixed sine rate per axis make the whole
                // shake.
                float phase = UnityEngine.Random.Range(0f, Mathf.PI * 2f) * Mathf.Clamp01(randomness / 180f);
                return f =>
                {
                    float a = f * Mathf.PI * Math.Max(vibrato, 1), fade = fadeOut ? 1f - f : (f >= 1f ? 0f : 1f);
                    var shake = new Vector3(strength.x * Mathf.Sin(a + phase), strength.y * Mathf.Sin(a * 1.3f + phase), strength.z * Mathf.Sin(a * 0.7f + phase));
                    target.localEulerAngles = s + shake * fade;
                };
            });
            tw.ease = Ease.Linear;
            return tw;
        }

        /// <summary>
        /// DOTween's DOComplete also takes a withCallbacks argument (false by default). This stub
        /// has no such argument and always completes without callbacks.
        /// </summary>
        public static int DOComplete(this Component target)
        {
            return DOTween.ForTarget(target, t => t.DoComplete());
        }
        public static int DORewind(this Component target, bool includeDelay = true)
        {
            return DOTween.ForTarget(target, t => t.DoRewind(includeDelay));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        /// <summary>
        /// No loop type can be given, unlike DOTween's SetLoops(loops, loopType). Each loop here
        /// restarts from the values captured at startup.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static Sequence Append(this Sequence s, Tween t) { s.Add(s.duration, t); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t); return s; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (!t.killed) t.playing = true; return t; }
        public static void PlayForward(this Tween t) { if (!t.killed) t.playing = true; }
        public static void Rewind(this Tween t, bool includeDelay = true) { if (!t.killed) t.DoRewind(includeDelay); }
        public static bool IsPlaying(this Tween t) { return !t.killed && t.playing && !t.complete; }
    }
}
