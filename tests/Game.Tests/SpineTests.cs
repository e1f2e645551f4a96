/*
 * Tests two Spine-driven components on the test frame loop. BackgroundObject is a prop that plays
 * an open animation, switches on effect objects when a named Spine event fires, and follows the
 * animation's completion with a close animation. SpinePlayer steps every child skeleton through a
 * list of animations. Each test builds skeleton data in memory with animations of known lengths,
 * so the seconds passed to EngineLoop.RunSeconds can be checked against event and completion
 * times.
 */
using System.Collections.Generic;
using Spine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SpineTests
    {
        // A scene prop whose skeleton data holds "Open" (1 s, firing "Fire" at 0.5 s) and "Close".
        static BackgroundObject NewProp(out SkeletonAnimation skel, out GameObject effect)
        {
            // The animations are added to the skeleton data this asset hands out, which the prop's
            // skeleton reads through skeletonDataAsset.
            SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            SkeletonData data = asset.GetSkeletonData(true);
            // One frame, at 0.5 s, fires "Fire", the event name paired with the effect below, so
            // the effect switches on halfway through the 1 s "Open".
            EventTimeline events = new EventTimeline(1);
            events.SetFrame(0, 0.5f, new Spine.Event(new EventData("Fire")));
            data.AddAnimation(new Spine.Animation("Open", new List<Timeline> { events }, 1f));
            data.AddAnimation(new Spine.Animation("Close", new List<Timeline>(), 0.5f));

            GameObject go = new GameObject("Prop");
            skel = new GameObject("Skeleton").AddComponent<SkeletonAnimation>();
            skel.transform.parent = go.transform;
            skel.skeletonDataAsset = asset;
            effect = new GameObject("Effect");
            effect.transform.parent = go.transform;
            // The effect starts inactive so that its switching on can be seen when the event
            // fires.
            effect.SetActive(false);

            BackgroundObject prop = go.AddComponent<BackgroundObject>();
            prop.SoundName = "";
            prop.AniName = "Open";
            prop.CloseAniName = "Close";
            prop.MaxCloseNum = 1;
            prop.CloseWaitSeconds = 1;
            // The two arrays pair by index: the effect at index 0 is switched on by the event
            // named at index 0.
            prop.EffectObjct = new[] { effect };
            prop.EffectObjctEventName = new[] { "Fire" };
            return prop;
        }

        [Fact]
        public void PropPlaysItsAnimationThenTheCloseOneAfterComplete()
        {
            EngineLoop.Reset();
            SkeletonAnimation skel;
            GameObject effect;
            BackgroundObject prop = NewProp(out skel, out effect);

            prop.DirectAni();
            Assert.Equal("Open", skel.animationName);
            // 0.4 s in is still before the event at 0.5 s; the next 0.2 s takes the clock to 0.6
            // s, past it.
            EngineLoop.RunSeconds(0.4f);
            Assert.False(effect.activeSelf);
            EngineLoop.RunSeconds(0.2f);
            Assert.True(effect.activeSelf);

            // "Open" completes at 1 s; the close animation follows CloseWaitSeconds later.
            EngineLoop.RunSeconds(1.2f);
            // The clock is at 0.6 + 1.2 = 1.8 s: "Open" ended at 1 s and the close waits until 2
            // s, so nothing is playing.
            Assert.Null(skel.animationName);
            // This brings the clock to 2.3 s, past the close's start at 2 s.
            EngineLoop.RunSeconds(0.5f);
            Assert.Equal("Close", skel.animationName);
            Assert.Empty(EngineLoop.LoggedErrors);

            // MaxCloseNum is 1: a second play is not followed by the close animation.
            prop.DirectAni();
            EngineLoop.RunSeconds(3f);
            Assert.Null(skel.animationName);
        }

        [Fact]
        public void EffectWithTwoSkeletonsStepsBothToTheNextListedAnimationOnComplete()
        {
            EngineLoop.Reset();
            SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            SkeletonData data = asset.GetSkeletonData(true);
            data.AddAnimation(new Spine.Animation("Start", new List<Timeline>(), 1f));
            data.AddAnimation(new Spine.Animation("Loop", new List<Timeline>(), 1f));

            GameObject go = new GameObject("Effect");
            // The object is inactive while SpinePlayer is added, so _aniNames is set before the
            // component first runs on activation.
            go.SetActive(false);
            SkeletonAnimation[] skels = new SkeletonAnimation[2];
            for (int i = 0; i < skels.Length; i++)
            {
                skels[i] = new GameObject("Skeleton" + i).AddComponent<SkeletonAnimation>();
                skels[i].transform.parent = go.transform;
                skels[i].skeletonDataAsset = asset;
            }
            SpinePlayer player = go.AddComponent<SpinePlayer>();
            player._aniNames = new[]
            {
                new SpinePlayer.AniInfo { aniName = "Start", IsLoop = false },
                new SpinePlayer.AniInfo { aniName = "Loop", IsLoop = true },
            };
            go.SetActive(true);
            Assert.Equal("Start", skels[0].animationName);
            Assert.Equal("Start", skels[1].animationName);

            // When "Start" completes, both skeletons go on to the list's next entry together.
            EngineLoop.RunSeconds(1.2f);
            Assert.Equal("Loop", skels[0].animationName);
            Assert.Equal("Loop", skels[1].animationName);
            Assert.Empty(EngineLoop.LoggedErrors);
        }
    }
}
