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
            SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            SkeletonData data = asset.GetSkeletonData(true);
            EventTimeline events = new EventTimeline(1);
            // The "Fire" event sits at 0.5 s of "Open".
            events.SetFrame(0, 0.5f, new Spine.Event(new EventData("Fire")));
            data.AddAnimation(new Spine.Animation("Open", new List<Timeline> { events }, 1f));
            data.AddAnimation(new Spine.Animation("Close", new List<Timeline>(), 0.5f));

            GameObject go = new GameObject("Prop");
            skel = new GameObject("Skeleton").AddComponent<SkeletonAnimation>();
            skel.transform.parent = go.transform;
            skel.skeletonDataAsset = asset;
            effect = new GameObject("Effect");
            effect.transform.parent = go.transform;
            effect.SetActive(false);

            BackgroundObject prop = go.AddComponent<BackgroundObject>();
            prop.SoundName = "";
            prop.AniName = "Open";
            prop.CloseAniName = "Close";
            prop.MaxCloseNum = 1;
            prop.CloseWaitSeconds = 1;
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
            EngineLoop.RunSeconds(0.4f);
            Assert.False(effect.activeSelf);
            // At 0.4 s the event has not fired yet; by 0.6 s it has, and the effect is on.
            EngineLoop.RunSeconds(0.2f);
            Assert.True(effect.activeSelf);

            // "Open" completes at 1 s; the close animation follows CloseWaitSeconds later.
            EngineLoop.RunSeconds(1.2f);
            Assert.Null(skel.animationName);
            // 2.3 s is past 2 s, so "Close" is playing.
            EngineLoop.RunSeconds(0.5f);
            Assert.Equal("Close", skel.animationName);
            Assert.Empty(EngineLoop.LoggedErrors);

            // MaxCloseNum is 1: a second play is not followed by the close animation.
            prop.DirectAni();
            // Three seconds covers "Open" and the wait, and no "Close" follows.
            EngineLoop.RunSeconds(3f);
            Assert.Null(skel.animationName);
        }
    }
}
