/*
 * Middle vehicle movement phase. It loops a Loop variant of the move clip, falling back to
 * Stand_Front_, and sets the upper model to its looping move animation. Animation completion is
 * ignored, so the task ends only through OnUpdate. It returns Success when the unit starts
 * jumping, or when the unit is neither moving nor has an entrance, and Running otherwise. OnEnd
 * advances the sub-state to End for the stop phase.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Spine;
using Spine.Unity;
namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Vehicle/Manual")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class VehicleMoveLoop : VehicleMoveAni
    {
        public override TaskStatus PlayAnimation()
        {
            string _animName = m_animationName + "Loop" + _extralNameUnderLine;
            Spine.Animation m_animation = m_skeletonAnim.state.Data.SkeletonData.FindAnimation(_animName);
            if (m_animation == null)
                _animName = "Stand_Front_";
            status = ChangeAnimation(0, _animName, true, false);
            return status;
        }

        public override void OnStart()
        {
            base.OnStart();

            Unit.Motion.MoveSubState = VechileSubState.Loop;

            if (SlugObj != null)
            {
                SlugObj.ChangeUpperModelAnimation(0, "Move" + "_" + "Loop", true, false);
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

            // The replayed status is stored but not returned, because this phase's result depends
            // only on movement.
            if (Unit.IsAniDirty())
            {
                status = this.Play();
                Unit.ResetAniDirty();

            }


            // hasEntrance keeps the loop running even when the controller reports no movement.
            if ( Unit.Controller.IsMoving || Unit.hasEntrance)
            {
                return TaskStatus.Running;
            }
            else
            {
                // On arrival the Move action is issued and motion is stopped before the task
                // reports Success.
                Unit.Controller.DoAction(StateID.Move);
                Unit.Motion.Stop();
                return TaskStatus.Success;
            }
        }

        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            //do nothing;
        }

        public override void OnEnd()
        {
            base.OnEnd();
            Unit.Motion.MoveSubState = VechileSubState.End;
        }
    }
}
