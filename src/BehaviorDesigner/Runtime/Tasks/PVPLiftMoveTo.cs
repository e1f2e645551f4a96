/*
 * Lift move used in PVP. OnStart marks the lift as moved and starts its accelerated move, and the
 * finish callback notifies the lift and resumes the PVP floor AI. OnUpdate never returns success;
 * it reports Running until the unit becomes invalid, so the task has to be ended from outside.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Lift")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class PVPLiftMoveTo : BaseAction
    {
        private LiftObject lift;

        public PVPLiftMoveTo()
            : base()
        {

        }
        public override void OnStart()
        {
            lift = Unit as LiftObject;
            lift.HasMoved = true;
            lift.AccelerateMove.StartMove(Unit.transform, lift.MoveSpeed, lift.TargetPos);
            lift.AccelerateMove.onFinished = OnComplete;
        }
        private void OnComplete()
        {
            lift.OnMoveEnd();
            PVPFloorManager.Instance.PauseAI(false);
        }
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }
            return TaskStatus.Running;
        }
    }
}
