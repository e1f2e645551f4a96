/*
 * Plays a one-shot jump-down clip on both skeletons with a jump sound, then starts a jump with 0
 * as its height. The task runs until the motion stops reporting a jump. The clip is
 * "JumpShot_Down" for a unit that is in Skill and not an Ally, and "Jump_Down" otherwise, followed
 * by "_" and GetAniName. OnComplete is hooked in OnStart and removed in OnEnd.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Hero")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    public class HeroJumpSit : BaseAction
    {
        public override void CreateAnimationName()
        {
            // Clears the shared builder so that no earlier name leaks into this one.
            aniNameBuilder.Length = 0;
            if (Unit.UnitType != HeroUnitType.Ally && MSUtil.CheckState(Unit.StateID, StateID.Skill))
            {
                aniNameBuilder.Append("JumpShot_Down");
            }
            else
            {
                aniNameBuilder.Append("Jump_Down");
            }
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(GetAniName());
            AnimationName = aniNameBuilder.ToString();
        }

        public override TaskStatus PlayAnimation()
        {
            // loopAnimation is set to false in OnStart before Play, so this always plays the clip once,
            // where the other tasks loop it.
            status = ChangeAnimation(0, AnimationName, loopAnimation, isForcedToPlay, skeletonAnimUpper);
            if (status == TaskStatus.Failure)
                return status;
            status = ChangeAnimation(0, AnimationName, loopAnimation, isForcedToPlay, null);
            if (status == TaskStatus.Failure)
                return status;
            // The sound plays only after both skeletons have accepted the clip.
            MasterAudio.PlaySound("e_jump_hero");
            return status;
        }

        private void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            OnCompleteCommon(_sender, _args, StateID.JumpSit);
        }

        public override void OnStart()
        {
            // The handler is attached before Play, so a completion raised during playback is
            // caught.
            m_skeletonAnim.state.Complete += OnComplete;

            SetSkeletonActive(true);

            loopAnimation = false;
            status = Play();
            if (status == TaskStatus.Failure)
                return;

            // A jump that is already running is left alone, and OnUpdate simply waits for it to
            // land.
            if (Unit.Motion.IsJumping)
                return;

            Unit.Motion.Jump(0, null);
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (Unit.Motion.IsJumping)
            {
                return TaskStatus.Running;
            }
            else
            {
                return TaskStatus.Success;
            }
        }

        public override void OnEnd()
        {
            // Removes the handler that OnStart added, so repeated runs do not stack callbacks.
            m_skeletonAnim.state.Complete -= OnComplete;
        }
    }
}
