/*
 * Flies the unit at a set height, either toward its target or a fixed distance along its facing,
 * and can also make a plain horizontal entrance move into the screen. OnStart picks one of these
 * paths and records startPos and initialMove, which OnUpdate then reads to decide when the task is
 * done. OnUpdate handles the entrance case first. Otherwise it checks for blocking, for leaving
 * the Move state, for the target and for fly-to-head. It then waits for fire range or for the
 * travelled distance, and stops motion before it succeeds. Fields such as isMoveToTarget, distance
 * and isReverse are inherited from MoveTo.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskCategory("Movement")]
    public class FlyTo : MoveTo
    {
        const float kApproximateEpsilon = 5.0f;
        /// <summary>
        /// When isReverse is set, GetTargetPos adds this offset on the far side of the unit. For
        /// example, with the unit at x=0 and the target at x=50, the end point becomes x=-9950, so
        /// the unit flies away from the target.
        /// </summary>
        const float kReversedDistance = 10000f;

        [Tooltip("The height for moving.")]
        public SharedFloat height;
        [Tooltip("Do you want to fly to head?")]
        public SharedBool isFlyToHead;

        /// <summary>
        /// Copies the target's position but replaces its y with the unit's own y, so only the
        /// horizontal gap between unit and target can change the result of MSUtil.IsArrivedPosX.
        /// </summary>
        private bool IsOverHead()
        {
            Vector3 pos = Unit.Target.transform.position;
            pos.y = Unit.transform.position.y;
            bool isOverHead = MSUtil.IsArrivedPosX(Unit, pos, 10f);
            return isOverHead;
        }

        public override void OnStart()
        {
            // If status is already Failure when the task starts, all setup is skipped. No move is
            // issued and the Move state is not entered.
            if (status == TaskStatus.Failure)
                return;

            if (isMoveIntoScreen.Value)
            {
                MonsterObject temp = Unit as MonsterObject;
                if (temp != null)
                {
                    // A positive InitialMove on the monster's resource becomes the entrance
                    // distance. Zero or less ends the task at once with Success. A unit that is
                    // not a MonsterObject keeps its current initialMove.
                    if(temp.Res.InitialMove > 0.0f)
                    {
                        initialMove = temp.Res.InitialMove;
                    }
                    else
                    {
                        status = TaskStatus.Success;
                        return;
                    }
                }
            }

            Unit.Controller.DoAction(StateID.Move);
            m_skeletonAnim.state.Event += OnEvent;
            status = Play();
            if (initialMove > 0.0f)
            {
                // Left gives -1 and any other facing gives +1. For example, with initialMove 3 and
                // the unit at x=10 facing Left, it moves to x=7.
                int dir = Unit.CurDirection == MSDirection.Left ? -1 : 1;
                startPos = Unit.transform.position;
                MSUtil.MoveToPoint(Unit, Unit.transform.position.x + dir * initialMove, false, true);
            }
            else
            {
                // startPos is the origin that OnUpdate measures the travelled distance from.
                startPos = Unit.transform.position;
                Unit.Motion.FlyHeight = height.Value;
                // The random offset is stored on the unit. OnUpdate later subtracts it from
                // distance and passes it to the fire-range check, so units with the same settings
                // stop at different points.
                Unit.DistanceOffset = Random.Range(0, randDistanceOffset.Value); 
                Vector3 endPos = Vector3.zero;
                if (isMoveToTarget.Value)
                {
                    // With no target the flight is never issued, and OnUpdate's target check then
                    // returns Failure.
                    if (Unit.Target == null)
                        return;
                    endPos = GetTargetPos();
                }
                else
                {
                    endPos = startPos;
                    // The end point lies 10% past the distance that OnUpdate waits for. For
                    // example, with distance 20 facing Right from x=0 it is x=22, so the arrival
                    // check can pass before the flight point is reached. A facing with neither
                    // Left nor Right gives sign 0, and the end point equals startPos.
                    endPos.x += Mathf.Abs(distance.Value) * 1.1f * GetSignByDir(Unit.CurDirection);
                }
                MSUtil.FlyToPoint(Unit, endPos, isReverse.Value, isLookTowardMyDirection.Value);
            }
        }

        int GetSignByDir(MSDirection dir)
        {
            int sign = 0;
            // Left is tested first, so a direction that has both flags counts as Left. A direction
            // with neither flag returns 0.
            if (dir.HasValue(MSDirection.Left))
            {
                sign = -1;
            }
            else if (dir.HasValue(MSDirection.Right))
            {
                sign = 1;
            }
            return sign;
        }

        Vector3 GetTargetPos()
        {
            float unitX = Unit.transform.position.x;
            Vector3 targetPos = Unit.Target.transform.position;
            if (isReverse.Value)
            {
                if (targetPos.x > unitX)
                {
                    targetPos.x -= kReversedDistance;
                }
                else if (targetPos.x < unitX)
                {
                    targetPos.x += kReversedDistance;
                }
            }
            return targetPos;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            // The entrance path returns before every other check. It succeeds once the unit is
            // initialMove away from startPos, or at once when there is no initialMove.
            if (isMoveIntoScreen.Value)
            {
                if (initialMove > 0.0f)
                {
                    if (!MSUtil.IsArrived(Unit, startPos, initialMove))
                    {
                        return TaskStatus.Running;
                    }
                    else
                    {
                        return TaskStatus.Success;
                    }
                }
                else
                {
                    return TaskStatus.Success;
                }
                
            }

            if (Unit.Motion.IsBlocked)
            {
                // needReturnFailureByBlocked decides whether a blocked path counts as Failure or
                // as Success.
                return needReturnFailureByBlocked.Value ? TaskStatus.Failure : TaskStatus.Success;
            }
            // If something else has taken the unit out of the Move state, the task ends with
            // Success.
            if (!MSUtil.CheckState(Unit.StateID, StateID.Move))
            {
                return TaskStatus.Success;
            }
            if (!MSUtil.CheckState(Unit.StateID, StateID.Skill))
            {
                Play();
            }
            if (isMoveToTarget.Value)
            {
                if (Unit.Target == null)
                {
                    return TaskStatus.Failure;
                }
                // In a normal flight the motion target is refreshed every update, so the unit
                // follows a moving target. A reversed flight keeps the far-away point chosen in
                // OnStart.
                if(!isReverse.Value)
                {
                    Unit.Motion.TargetPos = Unit.Target.transform.position;
                }
                // Fly-to-head holds the task in Running until the unit is horizontally over the
                // target, and only then are the range checks reached.
                if (isFlyToHead.Value)
                {
                    if (!IsOverHead())
                    {
                        return TaskStatus.Running;
                    }
                }

                if (isForSkillRange.Value)
                {
                    if (!MSUtil.IsInFireRange(Unit, Unit.Target.transform.position, Unit.DistanceOffset))
                        return TaskStatus.Running;
                }
                else
                {
                    // Done distance is |distance - DistanceOffset|. For example, distance 8 with
                    // offset 3 finishes once the unit is 5 from startPos.
                    float dis = Mathf.Abs(distance.Value - Unit.DistanceOffset);
                    if (!MSUtil.IsArrived(Unit, startPos, dis))
                        return TaskStatus.Running;
                }
            }
            else
            {
                float dis = Mathf.Abs(distance.Value - Unit.DistanceOffset);
                if (!MSUtil.IsArrived(Unit, startPos, dis))
                    return TaskStatus.Running;
            }

            // Motion is stopped before Success so that the unit does not keep heading for a point
            // past the goal.
            Unit.Motion.Stop();
            return TaskStatus.Success;
        }

        public override void OnEnd()
        {
            base.OnEnd();
        }
    }
}
