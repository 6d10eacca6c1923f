// Stand-in for DOTween (DG.Tweening): linear tweens, sequences and loops, advanced each frame by a hidden
// updater object; only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum LogBehaviour
    {
        Default,
        Verbose,
        ErrorsOnly
    }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool isRelative;
        internal bool started;
        private bool killed;
        private float elapsed;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        /// <summary>
        /// Gives one loop's length, unlike DOTween, where Duration counts all loops unless told
        /// otherwise.
        /// </summary>
        public float Duration() => duration;

        public void Kill() => killed = true;

        /// <summary>
        /// Moves to a time counted from the start, loops included.
        /// </summary>
        internal void Goto(float time)
        {
            if (!started)
            {
                started = true;
                Setup();
            }
            var loop = duration <= 0 ? 0 : Math.Min((int)(time / duration), loops < 0 ? int.MaxValue : loops - 1);
            var local = time - loop * duration;
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - local : local);
        }

        internal bool Advance(float deltaTime)
        {
            if (killed) return false;
            elapsed = Math.Min(elapsed + deltaTime, FullDuration);
            Goto(elapsed);
            return !killed && elapsed < FullDuration;
        }

        internal abstract void Setup();
        internal abstract void Apply(float time);
    }

    public class Tweener : Tween
    {
        internal Action setup;
        internal Action<float> apply;

        internal override void Setup() => setup();
        internal override void Apply(float time) => apply(duration <= 0 ? 1 : time / duration);
    }

    public class Sequence : Tween
    {
        private readonly List<(float at, Tween tween)> tweens = new List<(float, Tween)>();
        private readonly List<(float at, TweenCallback callback)> callbacks = new List<(float, TweenCallback)>();
        private float lastAppended;
        private float last = -1;

        public Sequence Append(Tween tween)
        {
            lastAppended = duration;
            return Insert(duration, tween);
        }

        public Sequence Join(Tween tween) => Insert(lastAppended, tween);

        public Sequence Insert(float atPosition, Tween tween)
        {
            DOTween.Running.Remove(tween);
            tweens.Add((atPosition, tween));
            duration = Math.Max(duration, atPosition + tween.FullDuration);
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback) => InsertCallback(duration, callback);

        internal Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            callbacks.Add((atPosition, callback));
            duration = Math.Max(duration, atPosition);
            return this;
        }

        internal override void Setup() { }

        internal override void Apply(float time)
        {
            foreach (var (at, tween) in tweens.Where(t => time >= t.at || t.tween.started))
            {
                tween.Goto(Math.Clamp(time - at, 0, tween.FullDuration));
            }
            foreach (var (at, callback) in callbacks.Where(c => last < c.at && c.at <= time).ToList())
            {
                callback();
            }
            last = time;
        }
    }

    public static class DOTween
    {
        private static Updater updater;

        internal static List<Tween> Running
        {
            get
            {
                if (updater == null)
                {
                    updater = new GameObject("[DOTween]") { hideFlags = HideFlags.HideAndDontSave }.AddComponent<Updater>();
                }
                return updater.tweens;
            }
        }

        /// <summary>
        /// Ignores all three arguments and sets nothing, unlike DOTween, whose Init applies them;
        /// here the updater is only made when Running is first used.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }

        public static Sequence Sequence() => Play(new Sequence());

        public static Tweener To(Func<int> getter, Action<int> setter, int endValue, float duration) =>
            Make(getter, setter, endValue, duration, (a, b, p) => (int)Math.Round(a + (b - a) * p), (a, b) => a + b);

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration) =>
            Make(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) =>
            Make(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);

        /// <summary>
        /// The start value is read when the tween starts; a relative end value is added to it.
        /// </summary>
        private static Tweener Make<T>(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            T from = default, to = default;
            var tweener = new Tweener { duration = duration };
            tweener.setup = () =>
            {
                from = getter();
                to = tweener.isRelative ? add(from, endValue) : endValue;
            };
            // Progress is applied linearly, unlike DOTween, whose default ease is OutQuad.
            tweener.apply = progress => setter(lerp(from, to, progress));
            return Play(tweener);
        }

        private static T Play<T>(T tween) where T : Tween
        {
            Running.Add(tween);
            return tween;
        }

        private class Updater : MonoBehaviour
        {
            internal readonly List<Tween> tweens = new List<Tween>();

            private void Update()
            {
                foreach (var tween in tweens.ToList())
                {
                    if (!tween.Advance(Time.deltaTime)) tweens.Remove(tween);
                }
            }
        }
    }

    public static class DOVirtual
    {
        /// <summary>
        /// The delay counts scaled Time.deltaTime, unlike DOTween's DelayedCall, which ignores time
        /// scale by default.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback) => DOTween.Sequence().InsertCallback(delay, callback);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.To(() => target.position, v => target.position = v, endValue, duration);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
            DOTween.To(() => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            DOTween.To(() => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration);

        /// <summary>
        /// Interpolates the read-back Euler angles per axis, unlike DOTween's default
        /// RotateMode.Fast, which turns the shortest way.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            DOTween.To(() => target.rotation.eulerAngles, e => target.rotation = Quaternion.Euler(e), endValue, duration);

        public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
            DOTween.To(() => target.localScale.y, y => target.localScale = new Vector3(target.localScale.x, y, target.localScale.z), endValue, duration);

        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            DOTween.To(() => target.fillAmount, f => target.fillAmount = f, endValue, duration);

        public static T SetRelative<T>(this T tween) where T : Tween
        {
            tween.isRelative = true;
            return tween;
        }

        public static T SetLoops<T>(this T tween, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            tween.loops = loops;
            tween.loopType = loopType;
            return tween;
        }
    }
}
