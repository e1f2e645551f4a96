/*
 * Drives the hero's sitting-move animation on the upper skeleton, with the body hidden. It reuses
 * HeroMoveAni's update logic for when to stop. The facing has Up removed before the name is built.
 * For a melee skill, the playback time on track 0 is carried over when the clip changes. OnStart
 * does not hook OnComplete, and OnEnd is empty, so there is nothing to remove.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Hero/Manual")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    public class HeroSitMoveAni : HeroMoveAni
    {
        public override void CreateAnimationName()
        {
            var state = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            aniNameBuilder.Length = 0;
            aniNameBuilder.Append(state);
            aniNameBuilder.Append("_");

            // Up is cleared so that only a left or right clip is requested.
            RemoveDirectionUpFromCurDirection();
            aniNameBuilder.Append(ConvertDirectionToString());
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(GetAniName());
            AnimationName = aniNameBuilder.ToString();
        }

        public override TaskStatus PlayAnimation()
        {
            //非绑定动作则记录绑定动作的播放时间
            if (Unit.IsMeleeSkill())
            {
                float time = 0;
                // Reads the current time on track 0 of the upper model, using 0 when no track is
                // playing.
                var track = Unit.UpperModel.state.GetCurrent(0);
                if (track != null)
                    time = track.Time;

                status = ChangeAnimation(0,AnimationName, true, false, skeletonAnimUpper);
                if (status == TaskStatus.Failure)
                    return status;
                
                track = Unit.UpperModel.state.GetCurrent(0);
                // Puts the saved time onto the new track, so a clip switched in mid-swing
                // continues from the same moment. For example, if the old clip was at 0.4 seconds,
                // the new one starts at 0.4.
                if (track != null)
                    track.Time = time;
            }
            else
            {
                // Outside melee skills the clip plays with the inherited loopAnimation and
                // isForcedToPlay settings instead of being forced to loop.
                status = ChangeAnimation(0,AnimationName, loopAnimation, isForcedToPlay, skeletonAnimUpper);
                if (status == TaskStatus.Failure)
                    return status;
            }
            return status;
        }

        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            OnCompleteCommon(_sender, _args, StateID.SitMove);
        }

        public override void OnStart()
        {
            Unit.StartCoroutine(SetActiveBody(false));
            status = Play();
        }

        public override TaskStatus OnUpdate()
        {
            return base.OnUpdate();
        }

        public override void OnEnd()
        {
        }
    }
}
