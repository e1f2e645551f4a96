/*
 * Moves the boss straight up or down by a fixed step each tick until MSUtil.IsArrived reports
 * |PosY| covered from the start position. The sign of PosY picks the direction.
 */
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
    public class BossFlyDownOrUp : BaseAction
    {
        [Tooltip(" DownPos Y")]
        public SharedFloat PosY;
        [Tooltip(" DownSpeed")]
        public SharedFloat DownSpeed;

        private BossObject boss;
        Vector3 startPos;
        int dir;

        public override void OnStart()
        {
            boss = Unit as BossObject;

            startPos = Unit.transform.position;

            // Positive PosY goes up. Zero or negative goes down.
            dir = PosY.Value > 0 ? 1 : -1;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (MSUtil.IsArrived(Unit, startPos, Mathf.Abs(PosY.Value)))
            {
                return TaskStatus.Success;
            }

            // Each update adds DownSpeed / 60 along dir. For example, DownSpeed 120 moves 2 units
            // per tick.
            Unit.transform.position = new Vector3(Unit.transform.position.x, Unit.transform.position.y + dir * DownSpeed.Value / 60f, Unit.transform.position.z);

            return TaskStatus.Running;
        }
    }


}
