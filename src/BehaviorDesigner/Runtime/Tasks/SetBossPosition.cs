/*
 * When the task starts, moves the boss by the x and y of CurPos and keeps its own z. The move is
 * measured from the target with IsFllowTarget, or from the boss's own position otherwise. OnUpdate
 * then succeeds at once while the unit is valid.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Boss")]
    public class SetBossPosition : BaseAction
    {
        public SharedVector3 CurPos = Vector3.zero;
        public SharedBool IsFllowTarget;

        private BossObject boss;

        public override void OnStart()
        {
            boss = Unit as BossObject;

            if (IsFllowTarget.Value)
            {
                // For example, target at (10,0), CurPos (5,3) and boss z 2 give (15,3,2).
                Unit.transform.position = new Vector3(Unit.Target.transform.position.x + CurPos.Value.x, Unit.Target.transform.position.y + CurPos.Value.y, Unit.transform.position.z);
            }
            else
                Unit.transform.position = new Vector3(Unit.transform.position.x + CurPos.Value.x, Unit.transform.position.y + CurPos.Value.y, Unit.transform.position.z);
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            
            return TaskStatus.Success;
        }
    }


}
