/*
 * Vehicle action that drives the unit toward its target's x position while playing the movement
 * animation. OnStart subscribes to completion and, unless the unit is already moving, plays the
 * animation and issues the move. OnUpdate fails when the unit is blocked or has no target. It runs
 * while the unit is moving and out of fire range, and otherwise stops the unit and succeeds. OnEnd
 * stops motion and removes the handler.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;


namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Vehicle")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class VehicleMoveTo : VehicleMoveAni
    {

        protected override string ConvertDirectionToString()
        {
            // Picks the Front or Back direction word from isLookTowardMyDirection.
            return isLookTowardMyDirection.Value ? "Front" : "Back";
        }

        public override void OnStart()
        {
        
            m_skeletonAnim.state.Complete += OnComplete;

              
            // A unit that is already moving keeps its current move and animation.
            if (Unit.Motion.IsMoving()) return;

            status = this.Play();
            if (status == TaskStatus.Failure) return;

            if (Unit.Target == null)
            {
                return;
            }

            MSUtil.MoveToPoint(Unit, Unit.Target.transform.position.x);  
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            if (Unit.Motion.IsBlocked)
                return TaskStatus.Failure;
        
            if (Unit.Target == null)
            {
                return TaskStatus.Failure;
            }

            // Reaching fire range and stopping for any other reason both end the task with
            // Success.
            if (Unit.Motion.IsMoving() && !MSUtil.IsInFireRange(Unit, Unit.Target))  {
                return TaskStatus.Running;
            } else {
                Unit.Motion.Stop();
                return TaskStatus.Success;
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            Unit.Motion.Stop();
            m_skeletonAnim.state.Complete -= OnComplete;
        }
    }
}
