/*
 * Crouch task: it registers the Sit action, stops motion, plays a sit clip and starts a timer of
 * waitTime with no randomness. OnUpdate runs while the controller reports sitting and then defers
 * to the timer, and OnPause forwards pausing to that timer. OnEnd unsubscribes and undoes the Sit
 * action except for manually controlled units.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class Sit : BaseAction
    {
        [Tooltip("The amount of time to wait")]
        public SharedFloat waitTime = 1f;

        public Sit()
            : base()
        {
        }

        public override void CreateAnimationName()
        {
            string baseStateStr = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            aniNameBuilder.Length = 0;
            aniNameBuilder.Append(baseStateStr);
            if (MSUtil.CheckState(Unit.StateID, StateID.Skill))
                aniNameBuilder.Append("Shot");
            // The Contains check also catches a base state string that already includes Shot, so
            // such names take the GetDirection path even outside Skill.
            if (aniNameBuilder.ToString().Contains("Shot"))
            {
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
        protected void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            OnCompleteCommon(_sender, _args, StateID.Sit);
        }

        public override void OnStart()
        {
            Unit.Controller.DoAction(StateID.Sit);
            m_skeletonAnim.state.Complete += OnComplete;
            // Random wait is off, so the wait is always exactly waitTime, 1 by default.
            SetStartTime(waitTime.Value, false, 0.0f, 0.0f);
            Unit.Motion.Stop();
            status = this.Play();
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }
            if (Unit.Controller.IsSitting)
                return TaskStatus.Running;

            // keep running until the task time has elapsed
            return OnUpdateTime();
        }

        public override void OnEnd()
        {
            m_skeletonAnim.state.Complete -= OnComplete;
            // Manual units keep the Sit action after the task ends.
            if (Unit.IsManual() == false)
                Unit.Controller.UndoAction(StateID.Sit);
        }

        public override void OnPause(bool paused)
        {
            TimePause(paused);
        }

        public override void OnReset()
        {
            // Reset restores the same default of 1 as the field initializer.
            waitTime = 1f;
        }
    }
}
