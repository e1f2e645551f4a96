// Stand-in for the Spine runtime: a named animation of a given duration made of timelines, and
// the two timelines the stand-in needs (events fired at set times, and a bone's rotation keyed
// over time). Apply/Mix play the timelines between two times, wrapping when looping.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public string name;
        public List<Timeline> timelines;
        public float duration;

        public Animation(string name, List<Timeline> timelines, float duration)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (timelines == null) throw new ArgumentNullException("timelines");
            this.name = name;
            this.timelines = timelines;
            this.duration = duration;
        }

        public string Name { get { return name; } }
        public List<Timeline> Timelines { get { return timelines; } set { timelines = value; } }
        public float Duration { get { return duration; } set { duration = value; } }

        /// <summary>Poses the skeleton at time; events between lastTime and time go to events.</summary>
        public void Apply(Skeleton skeleton, float lastTime, float time, bool loop, List<Event> events)
        {
            Mix(skeleton, lastTime, time, loop, events, 1);
        }

        /// <summary>As Apply, blending the pose with the current one by alpha.</summary>
        public void Mix(Skeleton skeleton, float lastTime, float time, bool loop, List<Event> events, float alpha)
        {
            if (skeleton == null) throw new ArgumentNullException("skeleton");
            if (loop && duration != 0)
            {
                time %= duration;
                if (lastTime > 0) lastTime %= duration;
            }
            for (int i = 0; i < timelines.Count; i++)
                timelines[i].Apply(skeleton, lastTime, time, events, alpha);
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>Fires each keyed event once when the play time passes its frame time.</summary>
    public class EventTimeline : Timeline
    {
        public float[] frames;
        public Event[] events;

        public EventTimeline(int frameCount)
        {
            frames = new float[frameCount];
            events = new Event[frameCount];
        }

        public float[] Frames { get { return frames; } }
        public Event[] Events { get { return events; } }
        public int FrameCount { get { return frames.Length; } }

        public void SetFrame(int frameIndex, float time, Event e)
        {
            frames[frameIndex] = time;
            events[frameIndex] = e;
        }

        /// <summary>Fires the events in (lastTime, time]; a wrapped loop fires the tail then the head.</summary>
        public void Apply(Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha)
        {
            if (firedEvents == null) return;
            if (lastTime > time)
            {
                Apply(skeleton, lastTime, float.MaxValue, firedEvents, alpha);
                lastTime = -1f;
            }
            for (int i = 0; i < frames.Length; i++)
            {
                if (frames[i] > lastTime && frames[i] <= time)
                    firedEvents.Add(events[i]);
            }
        }
    }

    /// <summary>Rotation of one bone keyed at times, linear between keys, relative to the setup pose.</summary>
    public class RotateTimeline : Timeline
    {
        public int boneIndex;
        public float[] frames;
        public float[] angles;

        public RotateTimeline(int frameCount)
        {
            frames = new float[frameCount];
            angles = new float[frameCount];
        }

        public int BoneIndex { get { return boneIndex; } set { boneIndex = value; } }
        public float[] Frames { get { return frames; } }

        public void SetFrame(int frameIndex, float time, float angle)
        {
            frames[frameIndex] = time;
            angles[frameIndex] = angle;
        }

        public void Apply(Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha)
        {
            if (frames.Length == 0 || time < frames[0]) return;
            Bone bone = skeleton.bones[boneIndex];
            if (!bone.ApplyAnimation) return;

            float angle = angles[frames.Length - 1];
            for (int i = 1; i < frames.Length; i++)
            {
                if (time < frames[i])
                {
                    float percent = (time - frames[i - 1]) / (frames[i] - frames[i - 1]);
                    angle = angles[i - 1] + (angles[i] - angles[i - 1]) * percent;
                    break;
                }
            }
            float target = bone.data.rotation + angle;
            bone.rotation += (target - bone.rotation) * alpha;
        }
    }
}
