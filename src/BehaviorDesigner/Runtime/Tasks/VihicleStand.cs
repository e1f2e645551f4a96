/*
 * Vehicle variant of Stand that loops the Stand_Front_ clip and the upper model's Stand animation
 * instead of using Stand's wait timer. OnStart stops motion unless the unit is being beaten back,
 * plays the clip and records the start time. OnUpdate replays when the animation is dirty. It
 * returns Running until m_stateMaxTime seconds have passed, and then returns the stored status.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Vehicle/Manual")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class VihicleStand : Stand
    {
        float m_stateBeginTime;
        /// <summary>
        /// OnStart overwrites this initial 4 with 100000000 on every start.
        /// </summary>
        float m_stateMaxTime = 4f;
        SlugObject SlugObj
        {
            get { return Unit as SlugObject; }
        }

        public override void CreateAnimationName()
        {
            AnimationName = "Stand_Front_";
        }

        public override TaskStatus PlayAnimation()
        {
            // The result of ChangeAnimation is discarded, and the status returned is whatever was
            // stored before.
            ChangeAnimation(0, m_animationName, true, false);

            if (SlugObj != null)
            {
                SlugObj.ChangeUpperModelAnimation(0, "Stand", true, false);
            }

            return status;
        }

        public override void OnStart()
        {

            m_skeletonAnim.state.Complete += OnComplete;
            // Stop is skipped while IsBeatBack is set, so that motion keeps running.
            if (!Unit.Motion.IsBeatBack)
            {
                Unit.Motion.Stop();
            }
            status = this.Play();
            m_stateBeginTime = Time.time;
            m_stateMaxTime = 100000000;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            if (Unit.IsAniDirty())
            {
                status = this.Play();
                Unit.ResetAniDirty();
            }

            if (Time.time - m_stateBeginTime < m_stateMaxTime)
            {
                return TaskStatus.Running;
            }
            else
            {
                return status;
            }
        }

        public override void OnEnd()
        {
            // Only removes the completion handler that OnStart added.
            m_skeletonAnim.state.Complete -= OnComplete;
        }
    }
}
