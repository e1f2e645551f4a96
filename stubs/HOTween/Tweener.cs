// Stand-in for HOTween (Holoville's tween engine): TweenParms collects what to tween, a Tweener moves
// each named field/property of its target from its value at the start (after the delay) to the end
// value, eased, looped (Restart/Yoyo) and with its callbacks; a Sequence plays appended tweens in turn.
// Quaternion properties given a Vector3 are tweened as euler angles; paths go through PlugVector3Path.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }

    public abstract class ABSTweenComponent
    {
        internal UpdateType updateType = UpdateType.Update;
        internal bool isKilled;
        protected bool paused;
        protected bool complete;

        public bool isPaused
        {
            get { return paused; }
        }

        public bool isComplete
        {
            get { return complete; }
        }

        public void Play()
        {
            if (isKilled)
            {
                return;
            }

            paused = false;
            HOTweenRunner.Add(this);
        }

        public void Pause()
        {
            paused = true;
        }

        public void Kill()
        {
            isKilled = true;
            HOTweenRunner.Remove(this);
        }

        internal abstract void Update(float deltaTime);

        internal virtual bool IsTweening(object target)
        {
            return false;
        }
    }

    // One tweened member: how to read and write it, and its start and end values.
    internal class TweenProperty
    {
        public string name;
        public object target;
        public object value;
        public bool isRelative;
        public Func<object> getter;
        public Action<object> setter;
        public Type type;
        public object start;
        public object end;
        public bool asEuler;

        public TweenProperty(string name, object value, bool isRelative)
        {
            this.name = name;
            this.value = value;
            this.isRelative = isRelative;
        }

        public bool Bind(object target)
        {
            this.target = target;

            if (getter != null)
            {
                return true;
            }

            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo property = target.GetType().GetProperty(name, flags);

            if (property != null && property.CanRead && property.CanWrite)
            {
                getter = () => property.GetValue(target, null);
                setter = v => property.SetValue(target, v, null);
                type = property.PropertyType;
                return true;
            }

            FieldInfo field = target.GetType().GetField(name, flags);

            if (field != null)
            {
                getter = () => field.GetValue(target);
                setter = v => field.SetValue(target, v);
                type = field.FieldType;
                return true;
            }

            Debug.LogWarning("HOTween: " + target.GetType().Name + " has no field or property named " + name);
            return false;
        }

        // Reads the current value; isFrom swaps it with the given value (start there, end at the current).
        public void Capture(bool isFrom)
        {
            object current = getter();
            PlugVector3Path path = value as PlugVector3Path;

            if (path != null)
            {
                path.Init((Vector3)current);
                return;
            }

            object given = value;
            asEuler = type == typeof(Quaternion) && given is Vector3;

            if (asEuler)
            {
                current = ((Quaternion)current).eulerAngles;
            }
            else
            {
                given = ConvertTo(given, type);
            }

            if (isRelative)
            {
                given = TweenMath.Add(current, given);
            }

            start = isFrom ? given : current;
            end = isFrom ? current : given;
        }

        public void Apply(float eased)
        {
            PlugVector3Path path = value as PlugVector3Path;

            if (path != null)
            {
                setter(path.GetPoint(eased));
                path.Orient(target as Transform, eased);
                return;
            }

            object v = TweenMath.Lerp(start, end, eased);

            if (asEuler)
            {
                v = Quaternion.Euler((Vector3)v);
            }

            setter(v);
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }

            if (value is IConvertible && (type == typeof(float) || type == typeof(int) || type == typeof(double)))
            {
                return Convert.ChangeType(value, type);
            }

            return value;
        }
    }

    internal static class TweenMath
    {
        public static object Lerp(object a, object b, float t)
        {
            if (a is float)
            {
                return (float)a + ((float)b - (float)a) * t;
            }
            if (a is int)
            {
                return (int)Math.Round((int)a + ((int)b - (int)a) * t);
            }
            if (a is double)
            {
                return (double)a + ((double)b - (double)a) * t;
            }
            if (a is Vector3)
            {
                return (Vector3)a + ((Vector3)b - (Vector3)a) * t;
            }
            if (a is Vector2)
            {
                return (Vector2)a + ((Vector2)b - (Vector2)a) * t;
            }
            if (a is Vector4)
            {
                return (Vector4)a + ((Vector4)b - (Vector4)a) * t;
            }
            if (a is Color)
            {
                return (Color)a + ((Color)b - (Color)a) * t;
            }
            if (a is Quaternion)
            {
                return Quaternion.Slerp((Quaternion)a, (Quaternion)b, t);
            }

            return t < 1f ? a : b;
        }

        public static object Add(object a, object b)
        {
            if (a is float)
            {
                return (float)a + (float)b;
            }
            if (a is int)
            {
                return (int)a + (int)b;
            }
            if (a is double)
            {
                return (double)a + (double)b;
            }
            if (a is Vector3)
            {
                return (Vector3)a + (Vector3)b;
            }
            if (a is Vector2)
            {
                return (Vector2)a + (Vector2)b;
            }
            if (a is Vector4)
            {
                return (Vector4)a + (Vector4)b;
            }
            if (a is Color)
            {
                return (Color)a + (Color)b;
            }
            if (a is Quaternion)
            {
                return (Quaternion)a * (Quaternion)b;
            }

            return b;
        }
    }
}

namespace Holoville.HOTween
{
    public class TweenParms
    {
        internal readonly List<TweenProperty> props = new List<TweenProperty>();
        internal EaseType easeType = EaseType.EaseOutQuad;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal UpdateType updateType = Holoville.HOTween.UpdateType.Update;
        internal bool autoKill = true;
        internal TweenDelegate.TweenCallback onComplete;
        internal TweenDelegate.TweenCallback onStepComplete;

        // A second Prop with the same name replaces the first.
        public TweenParms Prop(string propName, object endValue)
        {
            return Prop(propName, endValue, false);
        }

        public TweenParms Prop(string propName, object endValue, bool isRelative)
        {
            props.RemoveAll(p => p.name == propName);
            props.Add(new TweenProperty(propName, endValue, isRelative));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            this.easeType = easeType;
            return this;
        }

        public TweenParms Delay(float delay)
        {
            this.delay = delay;
            return this;
        }

        // -1 loops for ever.
        public TweenParms Loops(int loops)
        {
            this.loops = loops;
            return this;
        }

        public TweenParms Loops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public TweenParms UpdateType(UpdateType updateType)
        {
            this.updateType = updateType;
            return this;
        }

        public TweenParms AutoKill(bool autoKill)
        {
            this.autoKill = autoKill;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback callback)
        {
            onComplete = callback;
            return this;
        }

        public TweenParms OnStepComplete(TweenDelegate.TweenCallback callback)
        {
            onStepComplete = callback;
            return this;
        }
    }

    public class Tweener : ABSTweenComponent
    {
        internal readonly object target;
        private readonly float duration;
        private readonly List<TweenProperty> props = new List<TweenProperty>();
        private readonly bool isFrom;
        internal EaseType easeType;
        private readonly float delay;
        private readonly int loops;
        private readonly LoopType loopType;
        private readonly bool autoKill;
        internal TweenDelegate.TweenCallback onComplete;
        private readonly TweenDelegate.TweenCallback onStepComplete;
        private float amplitude;
        private float period;

        private float delayElapsed;
        private float elapsed;
        private int completedLoops;
        private bool started;

        internal Tweener(object target, float duration, TweenParms parms, bool isFrom)
        {
            this.target = target;
            this.duration = duration;
            this.isFrom = isFrom;
            easeType = parms.easeType;
            delay = parms.delay;
            loops = parms.loops == 0 ? 1 : parms.loops;
            loopType = parms.loopType;
            updateType = parms.updateType;
            autoKill = parms.autoKill;
            onComplete = parms.onComplete;
            onStepComplete = parms.onStepComplete;

            for (int i = 0; i < parms.props.Count; i++)
            {
                TweenProperty prop = new TweenProperty(parms.props[i].name, parms.props[i].value, parms.props[i].isRelative);

                if (prop.Bind(target))
                {
                    props.Add(prop);
                }
            }
        }

        // A tween of one value read and written through the given delegates (used by the DOTween stand-in).
        internal Tweener(object target, float duration, Func<object> getter, Action<object> setter, Type type, object endValue)
            : this(target, duration, new TweenParms(), false)
        {
            TweenProperty prop = new TweenProperty(string.Empty, endValue, false);
            prop.target = target;
            prop.getter = getter;
            prop.setter = setter;
            prop.type = type;
            props.Add(prop);
        }

        internal void SetShake(float amplitude, float period)
        {
            easeType = EaseType.EaseOutElastic;
            this.amplitude = amplitude;
            this.period = period;
        }

        public void Restart()
        {
            if (isKilled)
            {
                return;
            }

            delayElapsed = 0f;
            elapsed = 0f;
            completedLoops = 0;
            complete = false;

            if (started)
            {
                Apply(0f);
            }

            Play();
        }

        internal override bool IsTweening(object target)
        {
            return this.target == target && !paused && !complete && !isKilled;
        }

        internal override void Update(float deltaTime)
        {
            if (paused || complete || isKilled)
            {
                return;
            }

            UnityEngine.Object unityTarget = target as UnityEngine.Object;

            if (target == null || (unityTarget is object && unityTarget == null))
            {
                Kill();
                return;
            }

            if (delayElapsed < delay)
            {
                delayElapsed += deltaTime;
                if (delayElapsed < delay)
                {
                    return;
                }
                deltaTime = delayElapsed - delay;
            }

            if (!started)
            {
                started = true;
                for (int i = 0; i < props.Count; i++)
                {
                    props[i].Capture(isFrom);
                }
            }

            elapsed += deltaTime;

            int loopsDone = duration <= 0f ? (loops < 0 ? 1 : loops) : (int)(elapsed / duration);

            if (loops >= 0 && loopsDone >= loops)
            {
                Apply(FinalFraction());
                RaiseStepCompletes(loops);
                complete = true;

                if (autoKill)
                {
                    Kill();
                }

                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }

            float fraction = duration <= 0f ? 1f : (elapsed - loopsDone * duration) / duration;
            Apply(loopType == LoopType.Yoyo && loopsDone % 2 == 1 ? 1f - fraction : fraction);
            RaiseStepCompletes(loopsDone);
        }

        private float FinalFraction()
        {
            return loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f;
        }

        private void RaiseStepCompletes(int loopsDone)
        {
            while (completedLoops < loopsDone)
            {
                completedLoops++;
                if (onStepComplete != null)
                {
                    onStepComplete();
                }
            }
        }

        private void Apply(float fraction)
        {
            float eased = Easing.Evaluate(easeType, fraction, amplitude, period);

            for (int i = 0; i < props.Count; i++)
            {
                props[i].Apply(eased);
            }
        }
    }

    /// <summary>
    /// SequenceParms has no settings in this stub. In HOTween it carries the sequence's loops, loop
    /// type and callbacks.
    /// </summary>
    public class SequenceParms
    {
    }

    // Plays the appended tweens one after another once Play is called.
    public class Sequence : ABSTweenComponent
    {
        private readonly List<ABSTweenComponent> items = new List<ABSTweenComponent>();
        private int current;

        public Sequence(SequenceParms parms)
        {
            // The parms argument is ignored, so a sequence here always plays its items once and
            // has no completion callback of its own.
            paused = true;
        }

        public void Append(ABSTweenComponent tween)
        {
            HOTweenRunner.Remove(tween);
            items.Add(tween);
        }

        internal override bool IsTweening(object target)
        {
            return !paused && !complete && !isKilled && current < items.Count && items[current].IsTweening(target);
        }

        internal override void Update(float deltaTime)
        {
            if (paused || complete || isKilled)
            {
                return;
            }

            while (current < items.Count && (items[current].isComplete || items[current].isKilled))
            {
                current++;
            }

            if (current >= items.Count)
            {
                complete = true;
                Kill();
                return;
            }

            items[current].Update(deltaTime);
        }
    }
}
