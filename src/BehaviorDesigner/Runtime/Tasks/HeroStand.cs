/*
 * Keeps a hero standing, with occasional one-shot "Lobby_Idle" clips on the upper skeleton.
 * OnStart hooks OnComplete, shows the skeleton, stops motion unless the hero is being beaten back,
 * plays the stand clip and starts the idle timer. OnUpdate succeeds when Stand's own update does
 * or when the hero enters Boarding. Otherwise it compares the time since m_stateBeginTime with
 * m_stateMaxTime, either replaying the stand clip or starting a random lobby idle. OnComplete
 * returns to the stand clip after a lobby idle or a "Shot" clip ends.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [TaskCategory("Movement/Hero")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    public class HeroStand : Stand
    {
        float m_linkContinueTime;
        /// <summary>
        /// The Time.time reference that OnUpdate measures the idle window from.
        /// </summary>
        float m_stateBeginTime;
        /// <summary>
        /// The idle window in seconds. It starts at 4 and is re-rolled to a value from 3 to 6 each
        /// time a lobby idle starts.
        /// </summary>
        float m_stateMaxTime = 4;

        public override void Init()
        {
            base.Init();
            m_stateBeginTime = 0;
            // Resets the timer fields so a reused task starts from the default window.
            m_stateMaxTime = 4;
        }

        public override void CreateAnimationName()
        {
            var state = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            aniNameBuilder.Length = 0;
            aniNameBuilder.Append(state);
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(ConvertDirectionToString());
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(GetAniName());
            AnimationName = aniNameBuilder.ToString();
        }

        public override TaskStatus PlayAnimation()
        {
            status = ChangeAnimation(0,AnimationName, true, false, skeletonAnimUpper);
            if (status == TaskStatus.Failure)
                return status;
            status = ChangeAnimation(0,AnimationName, true, false, null);
            return status;
        }

        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            // The sender is matched by its string form. When a lobby idle finishes, the stand clip
            // is rebuilt and played again on both skeletons.
            if (_sender.ToString().Contains("Lobby_Idle"))
            {
                CreateAnimationName();
                ChangeAnimation(0,AnimationName, true, false, skeletonAnimUpper);
                status = ChangeAnimation(0,AnimationName, true, false, null);
                return;
            }

            // Any other finished clip without "Shot" in its name is ignored.
            if (_sender.ToString().Contains("Shot") == false)
                return;

            CreateAnimationName();
            ChangeAnimation(0,AnimationName, true, false, skeletonAnimUpper);
            status = ChangeAnimation(0, AnimationName, true, false, null);
        }

        public override void OnStart()
        {
            m_skeletonAnim.state.Complete += OnComplete;
            SetSkeletonActive(true);
            //被打时跳过Stop
            if (!Unit.Motion.IsBeatBack)
            {
                Unit.Motion.Stop();
            }
            status = Play();
            m_stateBeginTime = Time.time;
            m_stateMaxTime = 4;

        }



        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (base.OnUpdate() == TaskStatus.Success)
                return TaskStatus.Success;

            if (MSUtil.CheckState(Unit.StateID, StateID.Boarding))
                return TaskStatus.Success;

            // In this branch m_stateBeginTime is moved to now on every update, so the gap tested
            // is the time since the previous update.
            if ((Time.time - m_stateBeginTime) < m_stateMaxTime)
            {
                Play();
                m_stateBeginTime = Time.time;
                return TaskStatus.Running;
            }

            // Seeding with whole seconds means calls within the same second draw the same values.
            Random.seed = (int)Time.time;
            m_stateBeginTime = Time.time;
            // Unity's integer Random.Range excludes its maximum, so the new window is 3 to 6
            // seconds and rand is 1 to 3, naming "Lobby_Idle1" to "Lobby_Idle3".
            m_stateMaxTime = Random.Range(3, 7);

            int rand = Random.Range(1, 4);
            var stateStr = "Lobby_Idle" + rand ;

            // The idle clip plays once and does not loop, so its Complete event can bring back the
            // stand clip.
            status = ChangeAnimation(0,stateStr, false, false, skeletonAnimUpper);
            return status;
        }

        public override void OnEnd()
        {
            // Removes the handler and restores the timer defaults for the next run.
            m_skeletonAnim.state.Complete -= OnComplete;

            m_stateBeginTime = 0;
            m_stateMaxTime = 4;
            m_linkContinueTime = 0;
        }
    }
}
