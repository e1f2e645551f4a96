/*
 * Walks the assistant along x to its owner or its target while looping the animation AniName.
 * OnStart picks the target point and records the start position and horizontal distance. It then
 * calls MSUtil.MoveToPoint, with speed scale 1 toward the owner or 2 toward the target. OnUpdate
 * succeeds once MSUtil.IsArrived reports that distance covered from startPos. On success it clears
 * MovingToOwner and stops motion. Before that it returns Running, or, with IsChangeStatus, the
 * base timer result. OnPause forwards to TimePause.
 */
using System;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Math = System.Math;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    public class AssistantMove : BaseAction
    {
        public SharedString AniName;
        public SharedBool IsMoveToOwner;
        public SharedBool IsChangeStatus;

        AssistantObject assistant;
        bool playEnd;
        Vector3 targetPosX;
        GameObject m_effect;
        float waitTime = 1f;
        Vector3 startPos;
        float distance;

        public override void OnStart()
        {
            assistant = Unit as AssistantObject;

            assistant.BodyAni.state.SetAnimation(0, AniName.Value, true);

            // Starts the base timer with waitTime (1 s). Only the IsChangeStatus branch of
            // OnUpdate reads it.
            SetStartTime(waitTime);

            float speedScale = 1f;
            if (IsMoveToOwner.Value)
            {
                // MovingToOwner is raised only for moves to the owner and lowered on arrival.
                assistant.MovingToOwner = true;
                targetPosX = assistant.Owner.transform.position;
            }
            else
            {
                speedScale = 2f;
                targetPosX = assistant.Target.transform.position;
            }

            startPos = Unit.transform.position;
            // Only x counts. For example, start x 50 and target x -30 give a distance of 80.
            distance = Math.Abs(targetPosX.x - startPos.x);
            
            MSUtil.MoveToPoint(unit, targetPosX.x, false, true, null, speedScale);
        }




        public override void OnPause(bool paused)
        {
            TimePause(paused);
        }

        public override TaskStatus OnUpdate()
        {
            if (MSUtil.IsArrived(Unit, startPos, distance))
            {
                assistant.MovingToOwner = false;

                Unit.Motion.Stop();

                return TaskStatus.Success;
            }
            else
            {
                // OnUpdateTime decides the result here, so the timer can end the task before
                // arrival.
                if (IsChangeStatus.Value)
                    return OnUpdateTime();
                return TaskStatus.Running;
            }

        }

        public override void OnReset()
        {
            waitTime = 1;
        }

        public override void OnEnd()
        {
        }


    }


}
