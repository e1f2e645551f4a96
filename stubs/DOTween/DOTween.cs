// Stand-in for DOTween (Demigiant's tween engine), as far as the game calls it: transform.DOMoveY with
// SetEase, OnComplete and Kill. The tween runs on the HOTween stand-in's engine (same frame loop and
// easing curves).
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// DOTween's Ease also has Flash, InFlash, OutFlash and InOutFlash, which are missing here.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        InCirc,
        OutCirc,
        InOutCirc,
        InElastic,
        OutElastic,
        InOutElastic,
        InBack,
        OutBack,
        InOutBack,
        InBounce,
        OutBounce,
        InOutBounce,
    }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal Holoville.HOTween.Tweener tweener;

        /// <summary>
        /// DOTween's Kill takes an optional complete flag that moves the tween to its end first;
        /// this one takes no argument and only stops it.
        /// </summary>
        public void Kill()
        {
            tweener.Kill();
        }
    }

    public class Tweener : Tween
    {
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.tweener.easeType = ease == Ease.Linear
                ? Holoville.HOTween.EaseType.Linear
                : ease == Ease.Unset
                    ? Holoville.HOTween.EaseType.EaseOutQuad
                    : (Holoville.HOTween.EaseType)Enum.Parse(typeof(Holoville.HOTween.EaseType), "Ease" + ease);
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.tweener.onComplete = action == null ? null : new Holoville.HOTween.Core.TweenDelegate.TweenCallback(action);
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        // Moves the world position's y to endValue; x and z stay free.
        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            // DOTween's DOMoveY also takes an optional snapping flag that rounds values to
            // integers; this stub has none.
            Tweener result = new Tweener();
            result.tweener = new Holoville.HOTween.Tweener(target, duration,
                () => target.position.y,
                v =>
                {
                    Vector3 position = target.position;
                    position.y = (float)v;
                    target.position = position;
                },
                typeof(float), endValue);
            Holoville.HOTween.Core.HOTweenRunner.Add(result.tweener);
            return result;
        }
    }
}
