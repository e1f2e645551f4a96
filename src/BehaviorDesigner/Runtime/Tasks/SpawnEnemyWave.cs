/*
 * Behavior tree action that, when it starts, asks the battle singleton to spawn the units of the
 * configured sector and wave at the world origin. It ignores the spawn count that RefreshUnits
 * returns.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Spawn")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class SpawnEnemyWave : Action
    {
        [Tooltip("The template id of a monster.")]
        public SharedInt sectorID = -1;
        [Tooltip("The wave you want to spawn.")]
        public SharedInt waveID = 1;

        public override void OnStart()
        {
            Battle.Instance.RefreshUnits(sectorID.Value, waveID.Value, Vector3.zero);
        }
    }
}
