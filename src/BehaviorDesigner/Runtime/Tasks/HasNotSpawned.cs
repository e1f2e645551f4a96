/*
 * Condition that asks the battle singleton whether the configured sector and wave can still
 * refresh monsters, and succeeds when they can; it derives from Conditional directly and uses no
 * unit.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
	[TaskCategory("BattleCheck")]
	[TaskDescription("The random probability task will return success when the random probability is above the succeed probability. It will otherwise return failure.")]
  	[HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=33")]
	public class HasNotSpawned : Conditional
	{
	    /// <summary>
	    /// Both IDs default to -1 and are passed through unchanged.
	    /// </summary>
	    [Tooltip("Input the sector ID.")]
        public SharedInt sectorID = -1;
        [Tooltip("Input the wave ID.")]
        public SharedInt waveID = -1;

        public HasNotSpawned()
		{

		}
    
        public override TaskStatus OnUpdate(){
            if(Battle.Instance.CanRefreshMonster(sectorID.Value, waveID.Value)){
                return TaskStatus.Success;
            }
            return TaskStatus.Failure;
		}
	}
}
