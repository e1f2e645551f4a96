/*
 * When the task starts, removes the assistant in one step. It calls Battle.Suicide, deactivates
 * the GameObject, stops the AI, clears AttackIng and records the dead time.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    public class AssistantDespawn : BaseAction
    {
        public override void OnStart()
        {
            Battle.Instance.Suicide(Unit);

            Unit.gameObject.SetActive(false);

            Unit.StopAI();

            var assistantObj = Unit as AssistantObject;

            assistantObj.AttackIng = false;

            // Time.time is in seconds since the game started.
            Unit.DeadTimestamp = Time.time;
        }

    }


}
