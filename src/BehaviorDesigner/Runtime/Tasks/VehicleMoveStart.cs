/*
 * First vehicle movement phase. It marks the Start sub-state, plays a Start variant of the move
 * clip, or succeeds at once when the skeleton lacks one, and starts the upper model's move-start
 * animation. Its OnStart replaces the base one, so neither the casting-skill check nor MoveTo's
 * start runs here. OnUpdate succeeds on a jump or when the clip completes, and replays on a dirty
 * animation. OnEnd advances the sub-state to Loop.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Vehicle/Manual")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class VehicleMoveStart : VehicleMoveAni
    {
        public override TaskStatus PlayAnimation()
        {
            
            string _animName = m_animationName + "Start" + _extralNameUnderLine;
            Spine.Animation m_animation = m_skeletonAnim.state.Data.SkeletonData.FindAnimation(_animName);
            if (m_animation != null)
                status = ChangeAnimation(0, _animName, false, false);
            else
            {
                status = TaskStatus.Success;
            }
            return status;
        }

        public override void OnStart()
        {
            Unit.Motion.MoveSubState = VechileSubState.Start;
            m_skeletonAnim.state.Complete += OnComplete;
            status = this.Play();

            // When Play fails, the upper model keeps its current animation.
            if (status == TaskStatus.Failure) return;

            if (SlugObj != null)
            {
                SlugObj.ChangeUpperModelAnimation(0, "Move" + "_" + "Start", false, false);
            }
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            if (Unit.Motion.IsJumping)
            {
                return TaskStatus.Success;
            }

            // A dirty animation is replayed, and the dirty mark is then reset so the replay
            // happens once.
            if (Unit.IsAniDirty())
            {
                status = this.Play();
                Unit.ResetAniDirty();

            }

            // status becomes Success through a missing Start clip or through OnComplete.
            if (status == TaskStatus.Success) return TaskStatus.Success;
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            base.OnEnd();
            Unit.Motion.MoveSubState = VechileSubState.Loop;
        }
    }
}
