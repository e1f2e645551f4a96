// Stand-in for HOTween (Holoville's tween engine): the easing curves, as plain functions of the
// elapsed fraction t (0..1) giving the travelled fraction. Also used by the DOTween stand-in.
using System;

namespace Holoville.HOTween.Core
{
    internal static class Easing
    {
        private const float BackOvershoot = 1.70158f;

        public static float Evaluate(EaseType ease, float t, float amplitude = 0f, float period = 0f)
        {
            switch (ease)
            {
                case EaseType.EaseInSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case EaseType.EaseOutSine: return (float)Math.Sin(t * Math.PI / 2);
                case EaseType.EaseInOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case EaseType.EaseInQuad: return In(t, 2);
                case EaseType.EaseOutQuad: return Out(t, 2);
                case EaseType.EaseInOutQuad: return InOut(t, 2);
                case EaseType.EaseInCubic: return In(t, 3);
                case EaseType.EaseOutCubic: return Out(t, 3);
                case EaseType.EaseInOutCubic: return InOut(t, 3);
                case EaseType.EaseInQuart: return In(t, 4);
                case EaseType.EaseOutQuart: return Out(t, 4);
                case EaseType.EaseInOutQuart: return InOut(t, 4);
                case EaseType.EaseInQuint: return In(t, 5);
                case EaseType.EaseOutQuint: return Out(t, 5);
                case EaseType.EaseInOutQuint: return InOut(t, 5);
                case EaseType.EaseInExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * t - 10);
                case EaseType.EaseOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case EaseType.EaseInOutExpo:
                    if (t <= 0f || t >= 1f)
                    {
                        return t <= 0f ? 0f : 1f;
                    }
                    return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
                case EaseType.EaseInCirc: return 1f - (float)Math.Sqrt(1 - t * t);
                case EaseType.EaseOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case EaseType.EaseInOutCirc:
                    return t < 0.5f
                        ? (1f - (float)Math.Sqrt(1 - 4 * t * t)) / 2f
                        : ((float)Math.Sqrt(1 - (2 * t - 2) * (2 * t - 2)) + 1f) / 2f;
                case EaseType.EaseInElastic: return 1f - ElasticOut(1f - t, amplitude, period);
                case EaseType.EaseOutElastic: return ElasticOut(t, amplitude, period);
                case EaseType.EaseInOutElastic:
                    return t < 0.5f ? (1f - ElasticOut(1f - 2 * t, amplitude, period)) / 2f : (1f + ElasticOut(2 * t - 1, amplitude, period)) / 2f;
                // All three Back curves ignore the amplitude argument and always overshoot by
                // 1.70158, while HOTween takes the overshoot from the same per-tween value it uses
                // as the elastic amplitude.
                case EaseType.EaseInBack: return t * t * ((BackOvershoot + 1) * t - BackOvershoot);
                case EaseType.EaseOutBack:
                    {
                        float u = t - 1;
                        return u * u * ((BackOvershoot + 1) * u + BackOvershoot) + 1f;
                    }
                case EaseType.EaseInOutBack:
                    {
                        float s = BackOvershoot * 1.525f;
                        float u = 2 * t;
                        if (u < 1)
                        {
                            return u * u * ((s + 1) * u - s) / 2f;
                        }
                        u -= 2;
                        return (u * u * ((s + 1) * u + s) + 2) / 2f;
                    }
                case EaseType.EaseInBounce: return 1f - BounceOut(1f - t);
                case EaseType.EaseOutBounce: return BounceOut(t);
                case EaseType.EaseInOutBounce:
                    return t < 0.5f ? (1f - BounceOut(1f - 2 * t)) / 2f : (1f + BounceOut(2 * t - 1)) / 2f;
                default: return t;
            }
        }

        private static float In(float t, int power)
        {
            return (float)Math.Pow(t, power);
        }

        private static float Out(float t, int power)
        {
            return 1f - (float)Math.Pow(1 - t, power);
        }

        private static float InOut(float t, int power)
        {
            return t < 0.5f ? (float)Math.Pow(2, power - 1) * (float)Math.Pow(t, power) : 1f - (float)Math.Pow(-2 * t + 2, power) / 2f;
        }

        // A decaying sine around the end value; amplitude below 1 counts as 1, period 0 as 0.3.
        private static float ElasticOut(float t, float amplitude, float period)
        {
            if (t <= 0f || t >= 1f)
            {
                return t <= 0f ? 0f : 1f;
            }

            float p = period > 0f ? period : 0.3f;
            float a = amplitude;
            float s;

            if (a < 1f)
            {
                a = 1f;
                s = p / 4f;
            }
            else
            {
                s = p / (2 * (float)Math.PI) * (float)Math.Asin(1f / a);
            }

            return a * (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t - s) * (2 * Math.PI) / p) + 1f;
        }

        private static float BounceOut(float t)
        {
            const float n = 7.5625f;
            const float d = 2.75f;

            if (t < 1f / d)
            {
                return n * t * t;
            }
            if (t < 2f / d)
            {
                t -= 1.5f / d;
                return n * t * t + 0.75f;
            }
            if (t < 2.5f / d)
            {
                t -= 2.25f / d;
                return n * t * t + 0.9375f;
            }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}
