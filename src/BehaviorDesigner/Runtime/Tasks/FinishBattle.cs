/*
 * Behavior-tree action for the end of a battle. When it starts, it forces a slug unit back into
 * the stand state through the unit's controller and leaves other units as they are. It then
 * reports success on its first update.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [HelpURLAttribute("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Battle")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting." +
        " It will return success after the wait time has elapsed.")]
    public class FinishBattle : BaseAction
    {
        public override void OnStart()
        {
            // if unit is slug change state
            MSUnitObject aUnit = this.Unit;
            if (aUnit is SlugObject)
            {
                aUnit.Controller.DoForceAction(StateID.Stand);
            }
        }
        public override TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }
    }
}
