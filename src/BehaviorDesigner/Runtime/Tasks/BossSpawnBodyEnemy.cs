/*
 * When the task starts, spawns one enemy of type EnemyId for the boss's body. The enemy gets the
 * boss's sector, no gravity, a parent shared with the task's transform and a name without
 * "(Clone)". It is stored in boss.BodyEnemy under EnemyId, where BossUpdateBodyEnemyPos looks it
 * up.
 */
using System;
using BehaviorDesigner.Runtime.Tasks;
using DG.Tweening;
using Spine;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Boss")]
    public class BossSpawnBodyEnemy : BaseAction
    {
        [Tooltip(" EnemyId")]
        public SharedInt EnemyId;

        private BossObject boss;
        Vector3 startPos;
        int dir;

        public override void OnStart()
        {
            boss = Unit as BossObject;

            var enemy = MSObjectGenerator.Instance.GenerateMSEnemyNew(EnemyId.Value,true,true);

            // The enemy is set to the world origin before reparenting, and assigning parent keeps
            // that world position.
            enemy.transform.position = Vector3.zero;
            var monster = enemy.GetComponent<MonsterObject>();
            monster.SectorID = Unit.SectorID;

            monster.Motion.EnableGravity(false);

            enemy.transform.parent = transform.parent;
            enemy.name = enemy.name.Replace("(Clone)", string.Empty);
            boss.BodyEnemy.Add(EnemyId.Value, enemy);
        }

    }


}
