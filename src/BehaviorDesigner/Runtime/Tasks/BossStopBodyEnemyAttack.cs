/*
 * When the task starts, switches the boss's body enemy attacks on or off with one shared bool.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Boss")]
    public class BossStopBodyEnemyAttack : BaseAction
    {
        private BossObject boss;
        public SharedBool AttackType = false;

        public override void OnStart()
        {
            boss = Unit as BossObject;

            // AttackType true starts the attacks. false, the default, stops them.
            if (AttackType.Value)
                boss.StartBodyEnemyAttack();
            else
                boss.StopBodyEnemyAttack();
        }

    }


}
