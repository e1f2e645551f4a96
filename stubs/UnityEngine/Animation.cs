// Stand-in for the Unity engine: the legacy Animation component with its clips and states. Nothing
// is posed; a state plays on Time.time at its speed from where it stands, and a Once/Clamp/Default
// state stops and rewinds when its clip's length has passed, a ClampForever state holds at the end
// and Loop/PingPong states play on. A clip's length comes from the curves set on it (the last key).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public sealed class AnimationClip : Object
    {
        float m_Length;

        public float frameRate = 60f;
        public WrapMode wrapMode;

        public float length { get { return m_Length; } }

        // Only the timing of the curve is kept: the clip lasts until its last key.
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            if (curve != null && curve.length > 0)
                m_Length = Math.Max(m_Length, curve[curve.length - 1].time);
        }
    }

    public sealed class AnimationState
    {
        float m_Time;
        float m_Clock;
        bool m_Enabled;

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float speed = 1f;
        public float weight;
        public WrapMode wrapMode;
        public int layer;

        internal AnimationState(AnimationClip clip, string name, WrapMode wrapMode)
        {
            this.clip = clip;
            this.name = name;
            this.wrapMode = wrapMode;
        }

        public float length { get { return clip != null ? clip.length : 0f; } }

        public bool enabled
        {
            get { Advance(); return m_Enabled; }
            set
            {
                Advance();
                if (value && !m_Enabled) m_Clock = Time.time;
                m_Enabled = value;
            }
        }

        public float time
        {
            get { Advance(); return m_Time; }
            set { m_Time = value; m_Clock = Time.time; }
        }

        public float normalizedTime
        {
            get { float len = length; return len > 0f ? time / len : 0f; }
            set { time = value * length; }
        }

        // Brings the time up to the clock and ends a finished non-looping state.
        void Advance()
        {
            if (!m_Enabled) return;
            float now = Time.time;
            // Time.time inside a fixed step may lag the frame's time; the clock only moves forward.
            if (now < m_Clock) return;
            m_Time += (now - m_Clock) * speed;
            m_Clock = now;
            float len = length;
            bool ended = speed >= 0f ? m_Time >= len : m_Time <= 0f;
            if (!ended) return;
            WrapMode mode = wrapMode;
            if (mode == WrapMode.Loop || mode == WrapMode.PingPong) return;
            if (mode == WrapMode.ClampForever)
            {
                m_Time = speed >= 0f ? len : 0f;
                return;
            }
            m_Enabled = false;
            m_Time = 0f;
            weight = 0f;
        }
    }

    public sealed class Animation : Behaviour
    {
        List<AnimationClip> m_Clips = new List<AnimationClip>();
        List<string> m_ClipNames = new List<string>();
        // Runtime states, made from the clips on first use (not copied by Instantiate).
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

        public AnimationClip clip;
        public WrapMode wrapMode;

        Dictionary<string, AnimationState> States()
        {
            for (int i = 0; i < m_Clips.Count; i++)
                if (m_Clips[i] != null && !m_States.ContainsKey(m_ClipNames[i]))
                    m_States[m_ClipNames[i]] = MakeState(m_Clips[i], m_ClipNames[i]);
            if (clip != null && !m_States.ContainsKey(clip.name))
                m_States[clip.name] = MakeState(clip, clip.name);
            return m_States;
        }

        AnimationState MakeState(AnimationClip c, string stateName)
        {
            return new AnimationState(c, stateName, c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode);
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                return name != null && States().TryGetValue(name, out s) ? s : null;
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in States().Values)
                    if (s.enabled) return true;
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(PlayMode mode)
        {
            return clip != null && Play(clip.name, mode);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        // Other states stop; a state already at some time goes on from there.
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in m_States.Values)
                if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) StopState(s);
            state.enabled = true;
            state.weight = 1f;
            return true;
        }

        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            Play(animation, mode);
        }

        public void Stop()
        {
            foreach (AnimationState s in States().Values) StopState(s);
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null) StopState(s);
        }

        static void StopState(AnimationState s)
        {
            s.enabled = false;
            s.time = 0f;
            s.weight = 0f;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            int i = m_ClipNames.IndexOf(newName);
            if (i >= 0)
            {
                m_Clips.RemoveAt(i);
                m_ClipNames.RemoveAt(i);
            }
            m_States.Remove(newName);
            m_Clips.Add(clip);
            m_ClipNames.Add(newName);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }
    }

    /// <summary>The Mecanim animator: keeps the state last played (by name hash) and when.</summary>
    public class Animator : Behaviour
    {
        public int playingStateHash { get; private set; }
        public float playStartTime { get; private set; }

        public void Play(int stateNameHash)
        {
            playingStateHash = stateNameHash;
            playStartTime = Time.time;
        }
    }
}
