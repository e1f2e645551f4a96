/*
 * Holds the unit in the Grovel state for waitTime seconds while its grovel animation plays.
 * OnStart enters Grovel, arms the timer with no random range, hooks OnComplete to Spine's Complete
 * event and plays the name that CreateAnimationName builds. OnUpdate fails once the unit is
 * invalid and otherwise hands over to the inherited timer check. OnEnd removes the hook and undoes
 * Grovel only for units that are not manual. Pausing is forwarded to TimePause.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class Grovel : BaseAction
    {
        [Tooltip("The amount of time to wait")]
        public SharedFloat waitTime = 1;

        public override void CreateAnimationName()
        {
            // In the Skill state, "Shot" is appended once and GetDirection then returns the full
            // name. Otherwise the name is the base state string, "_" and GetAniName(false).
            var state = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            // The shared builder is reused, so it must be emptied before each new name.
            aniNameBuilder.Length = 0;
            aniNameBuilder.Append(state);
            if (MSUtil.CheckState(Unit.StateID, StateID.Skill))
            {
                if (!aniNameBuilder.ToString().Contains("Shot"))
                {
                    aniNameBuilder.Append("Shot");
                }

                var dir = GetDirection(aniNameBuilder.ToString());
                // GetDirection returns a complete name, so the builder is replaced rather than
                // appended to.
                aniNameBuilder = new System.Text.StringBuilder(dir);
            }
            else
            {
                aniNameBuilder.Append("_");
                aniNameBuilder.Append(GetAniName(false));
            }
            AnimationName = aniNameBuilder.ToString();
        }

        protected void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            OnCompleteCommon(_sender, _args, StateID.Grovel);
        }

        /// <summary>
        /// The task has started. Start the wait timer.
        /// </summary>
        public override void OnStart()
        {
            Unit.Controller.DoAction(StateID.Grovel);
            SetStartTime(waitTime.Value, false, 0f, 0f);

            m_skeletonAnim.state.Complete += OnComplete;
            status = Play();
        }

        /// <summary>
        /// Wait the specified amount of time.
        /// </summary>
        /// <returns>TaskStatus.Success if the timer has elapsed otherwise TaskStatus.Running</returns>
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            return OnUpdateTime();
        }

        public override void OnEnd()
        {
            // The handler is added on every OnStart, so it must be removed here or repeated runs
            // would stack duplicate callbacks.
            m_skeletonAnim.state.Complete -= OnComplete;
            if (!Unit.IsManual())
                Unit.Controller.UndoAction(StateID.Grovel);
        }

        public override void OnPause(bool paused)
        {
            TimePause(paused);
        }

        public override void OnReset()
        {
            // Restores the default wait of one second.
            waitTime = 1f;
        }
    }
}
