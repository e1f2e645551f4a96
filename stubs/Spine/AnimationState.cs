// Stand-in for the Spine runtime: AnimationState plays animations on numbered tracks. Update
// advances each track's time (scaled by TimeScale), starts queued entries, and ends a
// non-looping track after it has played through; Apply poses the skeleton and raises Event and
// Complete. Start/End are raised when an entry becomes or stops being the current one. Every
// handler gets the AnimationState as sender, whose ToString() is the current animation name(s).
using System;
using System.Collections.Generic;
using System.Text;

namespace Spine
{
    public class StartEndArgs : EventArgs
    {
        public StartEndArgs(int trackIndex)
        {
            TrackIndex = trackIndex;
        }

        public int TrackIndex { get; private set; }
    }

    public class CompleteArgs : EventArgs
    {
        public CompleteArgs(int trackIndex, int loopCount)
        {
            TrackIndex = trackIndex;
            LoopCount = loopCount;
        }

        public int TrackIndex { get; private set; }
        public int LoopCount { get; private set; }
    }

    public class EventTriggeredArgs : EventArgs
    {
        public EventTriggeredArgs(int trackIndex, Event e)
        {
            TrackIndex = trackIndex;
            Event = e;
        }

        public int TrackIndex { get; private set; }
        public Event Event { get; private set; }
    }

    /// <summary>The skeleton data an AnimationState plays, with mix (crossfade) durations between animations.</summary>
    public class AnimationStateData
    {
        public SkeletonData skeletonData;
        private readonly Dictionary<KeyValuePair<Animation, Animation>, float> mixes = new Dictionary<KeyValuePair<Animation, Animation>, float>();

        public AnimationStateData(SkeletonData skeletonData)
        {
            if (skeletonData == null) throw new ArgumentNullException("skeletonData");
            this.skeletonData = skeletonData;
        }

        public SkeletonData SkeletonData { get { return skeletonData; } }

        /// <summary>Throws ArgumentException when either animation is not in the data.</summary>
        public void SetMix(string fromName, string toName, float duration)
        {
            Animation from = skeletonData.FindAnimation(fromName);
            if (from == null) throw new ArgumentException("Animation not found: " + fromName);
            Animation to = skeletonData.FindAnimation(toName);
            if (to == null) throw new ArgumentException("Animation not found: " + toName);
            SetMix(from, to, duration);
        }

        public void SetMix(Animation from, Animation to, float duration)
        {
            if (from == null) throw new ArgumentNullException("from");
            if (to == null) throw new ArgumentNullException("to");
            mixes[new KeyValuePair<Animation, Animation>(from, to)] = duration;
        }

        public float GetMix(Animation from, Animation to)
        {
            // A pair that was never set gives 0 here, so no crossfade. Spine's AnimationStateData
            // falls back to its DefaultMix instead, which this stub lacks.
            float duration;
            mixes.TryGetValue(new KeyValuePair<Animation, Animation>(from, to), out duration);
            return duration;
        }
    }

    /// <summary>
    /// Spine's TrackEntry also has its own TimeScale, its own Mix and per-entry Start, End, Event
    /// and Complete events. This stub has none of them, so handlers can only subscribe on the
    /// AnimationState.
    /// </summary>
    public class TrackEntry
    {
        internal TrackEntry next, previous;
        internal Animation animation;
        internal bool loop;
        internal float delay, time, lastTime = -1, endTime;
        internal float mixTime, mixDuration;

        public Animation Animation { get { return animation; } }
        public float Time { get { return time; } set { time = value; } }
        public float EndTime { get { return endTime; } set { endTime = value; } }

        public override string ToString()
        {
            return animation == null ? "<none>" : animation.name;
        }
    }

    public class AnimationState
    {
        private readonly AnimationStateData data;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();
        private float timeScale = 1;

        public event EventHandler<StartEndArgs> Start;
        public event EventHandler<StartEndArgs> End;
        public event EventHandler<EventTriggeredArgs> Event;
        public event EventHandler<CompleteArgs> Complete;

        public AnimationState(AnimationStateData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            this.data = data;
        }

        public AnimationStateData Data { get { return data; } }
        public float TimeScale { get { return timeScale; } set { timeScale = value; } }

        public void Update(float delta)
        {
            delta *= timeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current == null) continue;

                // Spine also scales this by the entry's own TimeScale; here only the state's
                // TimeScale applies.
                current.time += delta;
                if (current.previous != null)
                {
                    current.previous.time += delta;
                    current.mixTime += delta;
                }

                TrackEntry next = current.next;
                if (next != null)
                {
                    next.time = current.lastTime - next.delay;
                    if (next.time >= 0) SetCurrent(i, next);
                }
                else if (!current.loop && current.lastTime >= current.endTime)
                {
                    // A non-looping entry that has played through ends its track.
                    ClearTrack(i);
                }
            }
        }

        public void Apply(Skeleton skeleton)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current == null) continue;

                List<Event> fired = new List<Event>();
                float time = current.time;
                bool loop = current.loop;
                if (!loop && time > current.endTime) time = current.endTime;

                TrackEntry previous = current.previous;
                if (previous == null)
                {
                    current.animation.Apply(skeleton, current.lastTime, time, loop, fired);
                }
                else
                {
                    float previousTime = previous.time;
                    if (!previous.loop && previousTime > previous.endTime) previousTime = previous.endTime;
                    previous.animation.Apply(skeleton, previousTime, previousTime, previous.loop, null);

                    float alpha = current.mixTime / current.mixDuration;
                    if (alpha >= 1)
                    {
                        alpha = 1;
                        current.previous = null;
                    }
                    current.animation.Mix(skeleton, current.lastTime, time, loop, fired, alpha);
                }

                foreach (Event e in fired)
                {
                    if (Event != null) Event(this, new EventTriggeredArgs(i, e));
                }

                // Complete once per loop, or once when a non-looping entry reaches its end.
                bool complete = loop
                    ? current.lastTime % current.endTime > current.time % current.endTime
                    : current.lastTime < current.endTime && current.time >= current.endTime;
                if (complete)
                {
                    int count = current.endTime > 0 ? (int)(current.time / current.endTime) : 1;
                    if (Complete != null) Complete(this, new CompleteArgs(i, count));
                }

                current.lastTime = current.time;
            }
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++)
                ClearTrack(i);
            tracks.Clear();
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex >= tracks.Count) return;
            TrackEntry current = tracks[trackIndex];
            if (current == null) return;

            tracks[trackIndex] = null;
            if (End != null) End(this, new StartEndArgs(trackIndex));
        }

        private TrackEntry ExpandToIndex(int index)
        {
            while (tracks.Count <= index)
                tracks.Add(null);
            return tracks[index];
        }

        private void SetCurrent(int index, TrackEntry entry)
        {
            TrackEntry current = ExpandToIndex(index);
            if (current != null)
            {
                TrackEntry previous = current.previous;
                current.previous = null;

                if (End != null) End(this, new StartEndArgs(index));

                entry.mixDuration = data.GetMix(current.animation, entry.animation);
                if (entry.mixDuration > 0)
                {
                    entry.mixTime = 0;
                    // A crossfade still in its first half keeps fading from the older entry.
                    if (previous != null && current.mixTime / current.mixDuration < 0.5f)
                        entry.previous = previous;
                    else
                        entry.previous = current;
                }
            }

            tracks[index] = entry;
            if (Start != null) Start(this, new StartEndArgs(index));
        }

        /// <summary>Throws ArgumentException when the skeleton data has no animation of that name.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = data.skeletonData.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName);
            return SetAnimation(trackIndex, animation, loop);
        }

        /// <summary>Plays the animation now, dropping whatever was queued on the track.</summary>
        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            TrackEntry entry = NewEntry(animation, loop);
            SetCurrent(trackIndex, entry);
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Animation animation = data.skeletonData.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName);
            return AddAnimation(trackIndex, animation, loop, delay);
        }

        /// <summary>
        /// Queues the animation after the last entry of the track. A delay of 0 or less counts from
        /// the end of that entry (less its mix time); on an empty track it plays at once.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            TrackEntry entry = NewEntry(animation, loop);
            TrackEntry last = ExpandToIndex(trackIndex);
            if (last == null)
            {
                // On an empty track, Spine's AddAnimation stores the entry directly without
                // raising Start. This stub goes through SetCurrent, so Start fires at once.
                SetCurrent(trackIndex, entry);
                return entry;
            }

            while (last.next != null)
                last = last.next;
            last.next = entry;
            if (delay <= 0)
                delay += last.endTime - data.GetMix(last.animation, animation);
            entry.delay = delay;
            return entry;
        }

        private static TrackEntry NewEntry(Animation animation, bool loop)
        {
            if (animation == null) throw new ArgumentNullException("animation");
            TrackEntry entry = new TrackEntry();
            entry.animation = animation;
            entry.loop = loop;
            entry.endTime = animation.duration;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            if (trackIndex >= tracks.Count) return null;
            return tracks[trackIndex];
        }

        /// <summary>The names of the current animations, ", "-separated; "&lt;none&gt;" when idle.</summary>
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            foreach (TrackEntry entry in tracks)
            {
                if (entry == null) continue;
                if (buffer.Length > 0) buffer.Append(", ");
                buffer.Append(entry.ToString());
            }
            return buffer.Length == 0 ? "<none>" : buffer.ToString();
        }
    }
}
