// Stand-in for HOTween (Holoville's tween engine): the entry points and settings enums. HOTween.To
// starts a Tweener that changes the target's named fields/properties over time; a hidden runner object
// created on first use updates the tweens from the engine's frame loop (Update, LateUpdate, FixedUpdate,
// or unscaled time for TimeScaleIndependentUpdate).
using System.Collections.Generic;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear,
        EaseInSine,
        EaseOutSine,
        EaseInOutSine,
        EaseInQuad,
        EaseOutQuad,
        EaseInOutQuad,
        EaseInCubic,
        EaseOutCubic,
        EaseInOutCubic,
        EaseInQuart,
        EaseOutQuart,
        EaseInOutQuart,
        EaseInQuint,
        EaseOutQuint,
        EaseInOutQuint,
        EaseInExpo,
        EaseOutExpo,
        EaseInOutExpo,
        EaseInCirc,
        EaseOutCirc,
        EaseInOutCirc,
        EaseInElastic,
        EaseOutElastic,
        EaseInOutElastic,
        EaseInBack,
        EaseOutBack,
        EaseInOutBack,
        EaseInBounce,
        EaseOutBounce,
        EaseInOutBounce,
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        /// <summary>
        /// Incremental is accepted here, but the Tweener in this stub replays each loop from the
        /// start, like Restart. In HOTween, each loop instead carries on from the end value of the
        /// loop before.
        /// </summary>
        Incremental,
    }

    public enum UpdateType
    {
        Update,
        LateUpdate,
        FixedUpdate,
        TimeScaleIndependentUpdate,
    }

    [System.Flags]
    public enum Axis
    {
        None = 0,
        X = 2,
        Y = 4,
        Z = 8,
    }

    public enum PathType
    {
        Linear,
        Curved,
    }

    public static class HOTween
    {
        public static Tweener To(object target, float duration, TweenParms parms)
        {
            Tweener tweener = new Tweener(target, duration, parms, false);
            HOTweenRunner.Add(tweener);
            return tweener;
        }

        public static Tweener To(object target, float duration, string propName, object endValue)
        {
            return To(target, duration, new TweenParms().Prop(propName, endValue));
        }

        // Starts at the given values and shakes back to the current ones on an elastic curve.
        public static Tweener Shake(object target, float duration, TweenParms parms, float amplitude, float period)
        {
            Tweener tweener = new Tweener(target, duration, parms, true);
            tweener.SetShake(amplitude, period);
            HOTweenRunner.Add(tweener);
            return tweener;
        }

        public static int Kill(Tweener tweener)
        {
            if (tweener == null || tweener.isKilled)
            {
                return 0;
            }

            tweener.Kill();
            return 1;
        }

        // Kills every tween of this target.
        public static int Kill(object target)
        {
            return HOTweenRunner.Kill(target);
        }

        // Whether a tween of this target is running (not paused, not complete).
        public static bool IsTweening(object target)
        {
            return HOTweenRunner.IsTweening(target);
        }
    }
}

namespace Holoville.HOTween.Core
{
    internal class HOTweenRunner : MonoBehaviour
    {
        private static HOTweenRunner instance;
        private readonly List<ABSTweenComponent> tweens = new List<ABSTweenComponent>();

        private static HOTweenRunner Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject runnerObject = new GameObject("HOTween");
                    DontDestroyOnLoad(runnerObject);
                    instance = runnerObject.AddComponent<HOTweenRunner>();
                }

                return instance;
            }
        }

        public static void Add(ABSTweenComponent tween)
        {
            if (!Instance.tweens.Contains(tween))
            {
                Instance.tweens.Add(tween);
            }
        }

        public static void Remove(ABSTweenComponent tween)
        {
            if (instance != null)
            {
                instance.tweens.Remove(tween);
            }
        }

        public static int Kill(object target)
        {
            int count = 0;

            if (instance != null)
            {
                foreach (ABSTweenComponent tween in instance.tweens.ToArray())
                {
                    Tweener tweener = tween as Tweener;

                    if (tweener != null && tweener.target == target && !tweener.isKilled)
                    {
                        tweener.Kill();
                        count++;
                    }
                }
            }

            return count;
        }

        public static bool IsTweening(object target)
        {
            if (instance == null)
            {
                return false;
            }

            for (int i = 0; i < instance.tweens.Count; i++)
            {
                if (instance.tweens[i].IsTweening(target))
                {
                    return true;
                }
            }

            return false;
        }

        private void Update()
        {
            Step(UpdateType.Update, Time.deltaTime);
            Step(UpdateType.TimeScaleIndependentUpdate, Time.unscaledDeltaTime);
        }

        private void LateUpdate()
        {
            Step(UpdateType.LateUpdate, Time.deltaTime);
        }

        private void FixedUpdate()
        {
            Step(UpdateType.FixedUpdate, Time.fixedDeltaTime);
        }

        private void Step(UpdateType updateType, float deltaTime)
        {
            ABSTweenComponent[] current = tweens.ToArray();

            for (int i = 0; i < current.Length; i++)
            {
                if (current[i].updateType == updateType && tweens.Contains(current[i]))
                {
                    current[i].Update(deltaTime);
                }
            }
        }
    }
}
