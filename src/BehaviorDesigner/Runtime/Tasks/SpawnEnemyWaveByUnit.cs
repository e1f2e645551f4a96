/*
 * Behavior tree action that spawns a wave for the sector of the unit running the tree, placed
 * relative to that unit, and reports whether anything spawned. OnStart spawns once and stores the
 * result in status. OnUpdate returns that stored status on every tick unless the unit has become
 * invalid.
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
    public class SpawnEnemyWaveByUnit : BaseAction
    {
        [Tooltip("The wave you want to spawn.")]
        public SharedInt waveID = 1;
        [Tooltip("The relative position you want to spawn.")]
        public SharedVector3 pos = Vector3.zero;

        public override void OnStart()
        {
            // The offset is added in world space. For example, a unit at (10, 0, 0) with pos (2,
            // 1, 0) spawns the wave at (12, 1, 0).
            var xPos = Unit.transform.position + pos.Value;

            var spawnCnt = Battle.Instance.RefreshUnits(Unit.SectorID, waveID.Value, xPos);
            // A spawn count of zero counts as failure, and any positive count as success.
            status = spawnCnt > 0 ? TaskStatus.Success:TaskStatus.Failure;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            return status;
        }
    }
}
