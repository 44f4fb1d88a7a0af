// Replacement for DOTween (DG.Tweening), written from the game's calls: tweens that move a value
// linearly over game time, frame by frame, after their delay, with yoyo loops and OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    public class Tweener
    {
        readonly Func<Action<float>> startup;
        readonly float duration;
        Action<float> apply;
        float delay;
        float elapsed;
        int loops = 1;
        LoopType loopType;
        TweenCallback onComplete;
        internal readonly object target;
        internal object id;
        internal bool isPlaying = true;

        /// <summary>
        /// startup reads the start value when the delay is over and gives back what sets the value
        /// at a point from 0 to 1.
        /// </summary>
        internal Tweener(object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            DOTween.Add(this);
        }

        public Tweener SetId(object id)
        {
            this.id = id;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        /// <summary>
        /// loops at -1 repeats for ever.
        /// </summary>
        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// Moves the tween on; true once it has completed.
        /// </summary>
        internal bool Update(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed < delay)
            {
                return false;
            }
            if (apply == null)
            {
                apply = startup();
            }
            // Progress here is linear in time, unlike DOTween, whose default ease is OutQuad.
            float cycles = duration > 0 ? (elapsed - delay) / duration : float.MaxValue;
            if (loops >= 0 && cycles >= Math.Max(loops, 1))
            {
                Complete();
                return true;
            }
            int cycle = (int)cycles;
            float part = cycles - cycle;
            apply(loopType == LoopType.Yoyo && cycle % 2 == 1 ? 1 - part : part);
            return false;
        }

        internal void Complete()
        {
            if (apply == null)
            {
                apply = startup();
            }
            apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
            onComplete?.Invoke();
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static DOTweenComponent component;

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                Vector3 start = getter();
                return part => setter(start + (endValue - start) * part);
            });
        }

        /// <summary>
        /// Kills the tweens whose target or id is targetOrId; gives how many.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            Predicate<Tweener> match = tween => tween.target == targetOrId || tween.id == targetOrId;
            Tweener[] killed = tweens.FindAll(match).ToArray();
            tweens.RemoveAll(match);
            if (complete)
            {
                Array.ForEach(killed, tween => tween.Complete());
            }
            return killed.Length;
        }

        internal static void Add(Tweener tween)
        {
            if (!component)
            {
                // A new engine run (or the first tween) starts with no tweens.
                tweens.Clear();
                GameObject gameObject = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(gameObject);
                component = gameObject.AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
        }

        internal static int SetPlaying(object target, bool isPlaying)
        {
            List<Tweener> found = tweens.FindAll(tween => tween.target == target);
            found.ForEach(tween => tween.isPlaying = isPlaying);
            return found.Count;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                // As DOTween's safe mode does, a tween whose target is destroyed is killed.
                bool targetGone = tween.target is UnityEngine.Object target && !target;
                if (targetGone || (tween.isPlaying && tween.Update(deltaTime)))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.localPosition;
                return part => target.localPosition = new Vector3(start.x + (endValue - start.x) * part, start.y, start.z);
            });
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return Rotate(target, endValue, duration);
        }

        /// <summary>
        /// DORotate here sets localRotation, just as DOLocalRotate does, unlike DOTween, where
        /// DORotate tweens the world rotation.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return Rotate(target, endValue, duration);
        }

        static Tweener Rotate(Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.localRotation.eulerAngles;
                // The Euler angles are blended straight from start to end, so a turn from 350 to
                // -10 sweeps 360 degrees. DOTween's default RotateMode.Fast takes the shortest way
                // instead.
                return part => target.localRotation = Quaternion.Euler(start + (endValue - start) * part);
            });
        }

        /// <summary>
        /// Plays every tween of the target; gives how many.
        /// </summary>
        public static int DOPlay(this Component target)
        {
            return DOTween.SetPlaying(target, true);
        }

        public static int DOPause(this Component target)
        {
            return DOTween.SetPlaying(target, false);
        }
    }
}
