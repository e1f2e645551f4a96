// Stand-in for the Unity engine: ParticleSystem and the legacy ParticleEmitter. Nothing is drawn.
// A playing system runs on Time.time at its playback speed: after its start delay it emits
// emissionRate particles a second (up to maxParticles) for its duration, or on and on when looping;
// particles start at the system's origin (local space) moving forward at startSpeed, live
// startLifetime seconds and can be read and rewritten (GetParticles/SetParticles). A stopped system
// emits no more and is isStopped once its last particle has died. Simulate advances a system by hand
// and leaves it paused, as the engine does. There is no per-frame hook for engine components, so the
// system catches up when it is read or controlled; it starts afresh (playing if playOnAwake) the
// first time it is seen on an active object after being inactive or new.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position;
            public Vector3 velocity;
            public float lifetime;
            public float startLifetime;
            public float size;
            public float rotation;
            public Color32 color;
        }

        public float duration = 5f;
        public bool loop = true;
        public float startDelay;
        public float startLifetime = 5f;
        public float startSpeed = 5f;
        public float startSize = 1f;
        public Color startColor = Color.white;
        public float emissionRate = 10f;
        public int maxParticles = 1000;
        public float playbackSpeed = 1f;
        public bool playOnAwake = true;
        public bool enableEmission = true;

        // Runtime state, kept apart so that a copy made by Instantiate starts afresh.
        sealed class Run
        {
            public bool playing, paused, seenActive;
            public float time, clock, emitCarry;
            public readonly List<Particle> particles = new List<Particle>();
        }

        readonly Run m_Run = new Run();

        // ---- state ----

        public bool isPlaying { get { Advance(); return m_Run.playing && !m_Run.paused; } }
        public bool isPaused { get { return m_Run.paused; } }
        public bool isStopped { get { Advance(); return !m_Run.playing && !m_Run.paused && m_Run.particles.Count == 0; } }
        public int particleCount { get { Advance(); return m_Run.particles.Count; } }

        // Seconds into the current cycle.
        public float time
        {
            get
            {
                Advance();
                float t = Math.Max(0f, m_Run.time - startDelay);
                return loop && duration > 0f ? t % duration : Math.Min(t, duration);
            }
            set { Advance(); m_Run.time = startDelay + value; }
        }

        // ---- control ----

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            ForEach(withChildren, ps =>
            {
                ps.Advance();
                if (ps.m_Run.paused) ps.m_Run.paused = false;
                else if (!ps.m_Run.playing) { ps.m_Run.time = 0f; ps.m_Run.emitCarry = 0f; }
                ps.m_Run.playing = true;
                ps.m_Run.clock = Time.time;
            });
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            ForEach(withChildren, ps =>
            {
                ps.Advance();
                ps.m_Run.playing = false;
                ps.m_Run.paused = false;
                ps.m_Run.clock = Time.time;
            });
        }

        public void Pause() { Pause(true); }

        public void Pause(bool withChildren)
        {
            ForEach(withChildren, ps =>
            {
                ps.Advance();
                ps.m_Run.paused = true;
            });
        }

        public void Clear() { Clear(true); }

        public void Clear(bool withChildren)
        {
            ForEach(withChildren, ps => ps.m_Run.particles.Clear());
        }

        public void Simulate(float t) { Simulate(t, true, true); }

        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }

        public void Simulate(float t, bool withChildren, bool restart)
        {
            ForEach(withChildren, ps =>
            {
                ps.Advance();
                if (restart)
                {
                    ps.m_Run.particles.Clear();
                    ps.m_Run.time = 0f;
                    ps.m_Run.emitCarry = 0f;
                }
                ps.m_Run.playing = true;
                ps.Step(t);
                ps.m_Run.paused = true;
                ps.m_Run.clock = Time.time;
            });
        }

        public void Emit(int count)
        {
            for (int i = 0; i < count && m_Run.particles.Count < maxParticles; i++)
            {
                Particle p = new Particle();
                p.velocity = Vector3.forward * startSpeed;
                p.lifetime = startLifetime;
                p.startLifetime = startLifetime;
                p.size = startSize;
                p.color = startColor;
                m_Run.particles.Add(p);
            }
        }

        public int GetParticles(Particle[] particles)
        {
            Advance();
            int n = Math.Min(particles.Length, m_Run.particles.Count);
            m_Run.particles.CopyTo(0, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            m_Run.particles.Clear();
            for (int i = 0; i < size && i < particles.Length; i++)
                m_Run.particles.Add(particles[i]);
        }

        // ---- simulation ----

        void ForEach(bool withChildren, Action<ParticleSystem> action)
        {
            if (!withChildren)
            {
                action(this);
                return;
            }
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
                action(ps);
        }

        // Time passes only while the object is active. On becoming active a system starts afresh,
        // playing when set to play on awake, as the engine does when the object is enabled.
        void Advance()
        {
            float now = Time.time;
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                m_Run.seenActive = false;
                return;
            }
            if (!m_Run.seenActive)
            {
                m_Run.seenActive = true;
                m_Run.clock = now;
                m_Run.particles.Clear();
                m_Run.time = 0f;
                m_Run.emitCarry = 0f;
                m_Run.playing = playOnAwake;
                m_Run.paused = false;
            }
            if (m_Run.paused || (!m_Run.playing && m_Run.particles.Count == 0)) return;
            // Time.time inside a fixed step may lag the frame's time; the clock only moves forward.
            if (now <= m_Run.clock) return;
            float dt = (now - m_Run.clock) * playbackSpeed;
            m_Run.clock = now;
            Step(dt);
        }

        void Step(float dt)
        {
            for (int i = m_Run.particles.Count - 1; i >= 0; i--)
            {
                Particle p = m_Run.particles[i];
                p.lifetime -= dt;
                if (p.lifetime <= 0f)
                {
                    m_Run.particles.RemoveAt(i);
                    continue;
                }
                p.position += p.velocity * dt;
                m_Run.particles[i] = p;
            }
            if (!m_Run.playing) return;

            float from = m_Run.time, to = m_Run.time + dt;
            m_Run.time = to;
            float start = startDelay, end = loop ? float.PositiveInfinity : startDelay + duration;
            float active = Math.Max(0f, Math.Min(to, end) - Math.Max(from, start));
            if (enableEmission && active > 0f)
            {
                // Particles born during the step, evenly over its active part, have aged since.
                float carry = m_Run.emitCarry;
                m_Run.emitCarry += active * emissionRate;
                int n = (int)m_Run.emitCarry;
                m_Run.emitCarry -= n;
                for (int k = 0; k < n; k++)
                {
                    float age = to - (Math.Max(from, start) + (k + 1 - carry) / emissionRate);
                    age = Math.Max(0f, age);
                    if (age >= startLifetime) continue;
                    int before = m_Run.particles.Count;
                    Emit(1);
                    if (m_Run.particles.Count == before) break;
                    Particle p = m_Run.particles[before];
                    p.lifetime -= age;
                    p.position += p.velocity * age;
                    m_Run.particles[before] = p;
                }
            }
            if (to >= end) m_Run.playing = false;
        }
    }

    // The legacy emitter: holds whether it emits.
    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public bool enabled = true;
    }
}
