/*
 * Condition that mirrors the PVP floor manager's IsPVPStart flag, returning Success while it is
 * true and Failure otherwise; it derives from Conditional directly and needs no unit or setup on
 * awake.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("BattleCheck")]
    [TaskDescription("The random probability task will return success when the random probability is above the succeed probability. It will otherwise return failure.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=33")]
    public class IsPVPStart : Conditional
    {

        public IsPVPStart()
        {

        }

        public override TaskStatus OnUpdate()
        {
            bool isStart = PVPFloorManager.Instance.IsPVPStart;
            return isStart ? TaskStatus.Success : TaskStatus.Failure;
        }
    }
}
