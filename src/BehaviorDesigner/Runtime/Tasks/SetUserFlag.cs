/*
 * Behavior tree action that, when it starts, copies the userFlag value onto the controlled unit's
 * UserFlag property. It has no update of its own, so its result comes from BaseAction.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]

    public class SetUserFlag : BaseAction
    {
        [Tooltip("Input the User Flag ID to set.")]
        public SharedInt userFlag;

        public override void OnStart()
        {
            Unit.UserFlag = userFlag.Value;
        }
    }
}
