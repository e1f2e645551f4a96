/*
 * Marks a boss as appeared: when the task starts, it starts the body enemy attacks and copies
 * hasAppeared (default true) into HasAppeared.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Boss")]
    public class SetBossAppeared : BaseAction
    {
        private BossObject bossObject;

        [Tooltip("The amount of time to wait")]
        public SharedBool hasAppeared = true;

        public override void Init()
        {
            base.Init();

            // The cast is made once in Init and reused on every OnStart.
            bossObject = unit as BossObject;
        }



        public override void OnStart()
        {
            bossObject.StartBodyEnemyAttack();
            bossObject.HasAppeared = hasAppeared.Value;
        }
    }


}
