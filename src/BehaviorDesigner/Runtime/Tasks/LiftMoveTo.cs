/*
 * Moves a lift unit to its target position. OnStart plays the move clip, marks the lift as moved,
 * enables its fall blocks on both walls and starts an accelerated move whose finish callback sets
 * endMove and notifies the lift. OnUpdate polls endMove and succeeds after that callback, failing
 * earlier only if the unit becomes invalid.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Lift")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class LiftMoveTo : BaseAction
    {
        private bool endMove;
        private LiftObject lift;


        public LiftMoveTo()
            : base()
        {

        }
        public override void OnStart()
        {
            // Reset on every start so a lift reused for another move waits for the new callback.
            endMove = false;
            lift = Unit as LiftObject;
            status = this.Play("Move_Front_");
            if (status == TaskStatus.Failure)
                return;
            lift.HasMoved = true;
            lift.EnableBlockFall(true, BlockWall.Both);
            lift.AccelerateMove.StartMove(Unit.transform, lift.MoveSpeed, lift.TargetPos);
            lift.AccelerateMove.onFinished = mooveEnd;
        }
        private void mooveEnd()
        {
            endMove = true;
            lift.OnMoveEnd();
        }
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }
            if (endMove == true)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            base.OnEnd();
        }
    }
}
