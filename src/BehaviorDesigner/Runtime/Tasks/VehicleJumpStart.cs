/*
 * First vehicle jump phase. It issues the Jump action and marks the Start sub-state. It plays a
 * Start variant of the jump clip when one exists, otherwise succeeding at once, and starts the
 * upper model's jump-start animation. Its OnStart replaces the base one entirely, so
 * VehicleJumpAnim's casting-skill check does not run. Completion handling and OnUpdate come from
 * the base.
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
    public class VehicleJumpStart : VehicleJumpAnim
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
            Unit.Controller.DoAction(StateID.Jump);
            Unit.Motion.JumpSubState = VechileSubState.Start;
            m_skeletonAnim.state.Complete += OnComplete;
            status = this.Play();
            // When Play fails, the upper model keeps its current animation.
            if (status == TaskStatus.Failure) return;

            if (SlugObj != null)
            {
                SlugObj.ChangeUpperModelAnimation(0, "Jump" + "_" + "Start", false, false);
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Hands off to the loop phase by setting the sub-state to Loop.
            Unit.Motion.JumpSubState = VechileSubState.Loop;
        }
    }
}
