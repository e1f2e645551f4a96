/*
 * Behavior tree action that, when it starts, tells the unit's motion component to turn the unit
 * around. It has no update override, so BaseAction decides when it completes.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class TurnAround : BaseAction
    {
        public override void OnStart()
        {
            Unit.Motion.TurnAround();
        }
    }
}
