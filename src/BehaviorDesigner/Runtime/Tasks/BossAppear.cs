/*
 * Plays the boss appear animation and moves the boss by AppearPos in one of three ways. With
 * IsMoving, the boss jumps by the offset at once. Without IsMoving and IsMovingAfterAni, it walks
 * to the x offset and takes the y offset as its fly height. With IsMovingAfterAni, it stays put
 * and the animation Complete event ends the task. A positive waitTime makes OnUpdate follow the
 * timer. Otherwise the Complete status or the arrival check decides. OnStart subscribes to
 * Complete and OnEnd unsubscribes.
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
    public class BossAppear : BaseAction
    {
        public SharedVector3 AppearPos = Vector3.zero;
        public SharedString AppearAniName = "Appear";
        [Tooltip("The amount of time to wait")]
        public SharedFloat waitTime = 1;
        [Tooltip("Is moving to AppearPos")]
        public SharedBool IsMoving;
        [Tooltip("Is moving  after play ani")]
        public SharedBool IsMovingAfterAni;

        private BossObject boss;
        private bool playEnd;

        public override void OnStart()
        {
            // Each start adds the handler, and OnEnd removes it, so handlers don't stack over
            // repeated runs.
            m_skeletonAnim.state.Complete += OnComplete;

            boss = Unit as BossObject;

            // The animation plays once only when its end is what finishes the task. Otherwise it
            // loops.
            var isLoop = !IsMovingAfterAni.Value;
            status = Play(AppearAniName.Value,isLoop, false);
            // On a failed Play no movement starts, but the Complete handler stays until OnEnd.
            if (status == TaskStatus.Failure) return;

            if (IsMoving.Value)
            {
                Unit.transform.position = new Vector3(Unit.transform.position.x + AppearPos.Value.x, Unit.transform.position.y + AppearPos.Value.y,Unit.transform.position.z);
            }
            else if (!IsMovingAfterAni.Value)
            {
                MSUtil.MoveToPoint(Unit, Unit.transform.position.x + AppearPos.Value.x, false, true, null, 1f);

                Unit.Motion.FlyHeight = AppearPos.Value.y;
            }

           

            // waitTime defaults to 1, so the timer mode is the default.
            if (waitTime.Value > 0)
            {
                SetStartTime(waitTime.Value);
            }

        }

        public override TaskStatus OnUpdate()
        {
            
            if (!Unit.IsValid())
                return TaskStatus.Failure;


            // Checks run in order: a positive waitTime wins, then the IsMovingAfterAni status,
            // then arrival.
            if (waitTime.Value > 0)
            {
                return OnUpdateTime();
            }

            if (IsMovingAfterAni.Value)
                return status;

            // Arrival is judged by MSUtil.IsArrived with AppearPos and 10.
            if (MSUtil.IsArrived(Unit, AppearPos.Value,10))
            {
                
                return TaskStatus.Success;
            }
            else
            {
                return TaskStatus.Running;
            } 
        }



        protected override void OnComplete(object _sender, CompleteArgs _args)
        {
            // Only IsMovingAfterAni mode finishes on the animation completing. In the other modes
            // the event is ignored.
            if (IsMovingAfterAni.Value)
            {
                status = TaskStatus.Success;
                playEnd = true;
            } 
        }

        public override void OnEnd()
        {
            base.OnEnd();
            m_skeletonAnim.state.Complete -= OnComplete;
        }

    }


}
