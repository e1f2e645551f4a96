// Stand-in for the Unity engine: audio without sound. An AudioClip has a name and a length; an
// AudioSource plays its clip on the frame loop's clock (Time.realtimeSinceStartup, as sound does not
// follow timeScale) and is playing until the clip's length has passed at its pitch, or until
// stopped; a looping source plays on. AudioListener holds the master volume and pause.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        int m_Samples, m_Channels = 1, m_Frequency = 44100;

        public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; } }
        public int samples { get { return m_Samples; } }
        public int channels { get { return m_Channels; } }
        public int frequency { get { return m_Frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Samples = lengthSamples;
            clip.m_Channels = channels;
            clip.m_Frequency = frequency;
            return clip;
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public sealed class AudioSource : Behaviour
    {
        bool m_Playing;
        bool m_Paused;
        // Clock time at which the clip position was 0 (while playing), or the position (paused/stopped).
        float m_Start;
        float m_Position;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;

        static float Now { get { return Time.realtimeSinceStartup; } }

        // Seconds into the clip.
        public float time
        {
            get
            {
                float len = clip != null ? clip.length : 0f;
                float t = m_Playing && !m_Paused ? (Now - m_Start) * Math.Abs(pitch) : m_Position;
                if (loop && len > 0f) t %= len;
                return len > 0f ? Math.Max(0f, Math.Min(t, len)) : 0f;
            }
            set
            {
                m_Position = value;
                if (m_Playing && !m_Paused) m_Start = Now - value / Math.Max(Math.Abs(pitch), 1e-6f);
            }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused || clip == null) return false;
                if (loop) return true;
                if ((Now - m_Start) * Math.Abs(pitch) < clip.length) return true;
                m_Playing = false;
                return false;
            }
        }

        public void Play()
        {
            m_Playing = true;
            m_Paused = false;
            m_Position = 0f;
            m_Start = Now;
        }

        // The time is on the audio clock, here the frame loop's real time.
        public void PlayScheduled(double time)
        {
            Play();
            m_Start = (float)time;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
            m_Position = 0f;
        }

        public void Pause()
        {
            if (!m_Playing || m_Paused) return;
            m_Position = time;
            m_Paused = true;
        }

        // A one-shot sound does not change the source's clip or playing state.
        public void PlayOneShot(AudioClip clip) { }

        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}
