/*
 * Crouched move toward the target: it keeps MoveTo's fields and OnEnd but registers SitMove, moves
 * to the target's x position and succeeds once the target is in fire range, forcing the Sit action
 * and replaying the clip before stopping. With no target at start, OnStart returns without acting
 * and OnUpdate fails.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class SitMoveTo : MoveTo
    {
        public SitMoveTo()
            : base()
        {
        }

        public override void CreateAnimationName()
        {
            string baseStateStr = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            aniNameBuilder.Length = 0;
            aniNameBuilder.Append(baseStateStr);
            // The clip name is the base state plus an underscore and suffix, or in a Skill state
            // the base state with Shot run through GetDirection.
            if (MSUtil.CheckState(Unit.StateID, StateID.Skill))
            {
                aniNameBuilder.Append("Shot");
                string animationName = this.GetDirection(aniNameBuilder.ToString());
                aniNameBuilder = new System.Text.StringBuilder(animationName);
            }
            else
            {
                aniNameBuilder.Append("_");
                aniNameBuilder.Append(GetAniName());
            }
            AnimationName = aniNameBuilder.ToString();
        }
        public override void OnStart()
        {
            MSUnitObject targetUnit = Unit.Target;
            if (targetUnit == null)
                return;
            Unit.Controller.DoAction(StateID.SitMove);
            status = this.Play();
            if (status == TaskStatus.Failure)
                return;
            // 目標までの移動
            MSUtil.MoveToPoint(Unit, targetUnit.transform.position.x, false, true);
        }
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            if (Unit.Target == null)
                return TaskStatus.Failure;
            // Offset 0 here, unlike MoveTo, so no random distance offset applies.
            if (MSUtil.IsInFireRange(Unit, Unit.Target, 0) == false)
            {
                return TaskStatus.Running;
            }
            // Sit is forced before Play so the following Play builds its name from the sit state
            // instead of the sit-move one.
            Unit.Controller.DoForceAction(StateID.Sit);
            this.Play();
            Unit.Motion.Stop();
            return TaskStatus.Success;
        }

    }
}
