/*
 * Plays a unit's hit reaction from a behavior tree. OnStart starts a timer, sets fixed RGB values
 * on every skeleton model, shakes the unit when it stands still on the ground (or has no motion
 * component) and requests a "Hit" sound. OnUpdate reports Running until the wait elapses, then
 * restores the original colors from the shared info component and stops the shake; OnPause freezes
 * the timer. OnEnd forces the stand action and also restores the colors and stops the shake, so an
 * interrupted hit cleans up too.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return " +
                     "success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Battle")]
    public class Damaged : BaseAction
    {
        [Tooltip("The amount of time to wait.")]
        public SharedFloat waitTime = 0.5f;
        [Tooltip("The amount of time to shake.")]
        public SharedFloat shakeTime = 0;
        [Tooltip("The range of shake.")]
        public SharedFloat shakeRange = 0;

        /// <summary>
        /// Found in Init; holds the original color that StopFlashEffect writes back, so Init must
        /// run before either color method.
        /// </summary>
        private MSObjectShareInof m_shareInfo;

        public override void Init()
        {
            base.Init();

            m_shareInfo = MSUtil.FindComponentInChildren_Parent<MSObjectShareInof>(Unit.gameObject);
        }

        private void PlayFlashEffect()
        {
            for (int i = 0; i < Unit.ModelList.Count; ++i)
            {
                SkeletonAnimation skeleton = Unit.ModelList[i];

                // Only the R, G and B channels are changed; alpha is left alone.
                skeleton.skeleton.G = 0.4f;
                skeleton.skeleton.B = 0.1f;
                skeleton.skeleton.R = 1;
            }
        }

        private void StopFlashEffect()
        {
            for (int i = 0; i < Unit.ModelList.Count; ++i)
            {
                SkeletonAnimation skeleton = Unit.ModelList[i];

                skeleton.skeleton.G = m_shareInfo.OrignalColor.g;
                skeleton.skeleton.B = m_shareInfo.OrignalColor.b;
                skeleton.skeleton.R = m_shareInfo.OrignalColor.r;
            }
        }

        /// <summary>
        /// A moving unit is never shaken, and a grounded idle unit is. A unit without a Motion
        /// component is always shaken.
        /// </summary>
        private void ShakeOnStand()
        {
            if (Unit.Motion != null)
            {
                if (Unit.Motion.IsMoving())
                {
                    return;
                }

                if (Unit.Motion.IsGrounded)	// 땅에서만 되도록
                {
                    Shake();
                }
            }
            else
            {
                Shake();
            }
        }

        private void Shake()
        {
            // Units without a UnitShake component silently skip the shake.
            UnitShake unitShake = Unit.gameObject.GetComponent<UnitShake>();
            if (unitShake != null)
            {
                unitShake.Time = shakeTime.Value;
                unitShake.Range = shakeRange.Value;

                unitShake.Shake();
            }
        }

        private void StopShake()
        {
            UnitShake unitShake = Unit.gameObject.GetComponent<UnitShake>();
            if (unitShake != null)
            {
                unitShake.Stop();
            }
        }

        public override void OnStart()
        {
            SetStartTime(waitTime.Value);
            StopFlashEffect();
            PlayFlashEffect();
            ShakeOnStand();


            int randomPer = Random.Range(1, 101);
            if (randomPer < 101)
            {
                SoundController._instance.Get(Unit.ResUnit.SkeletonAnimationPath, "Hit", 0);
            }
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            if (OnUpdateTime() == TaskStatus.Success)
            {
                StopFlashEffect();
                StopShake();

                return TaskStatus.Success;
            }
            else
            {
                return TaskStatus.Running;
            }
        }

        public override void OnPause(bool paused)
        {
            // Shifts the start time when resuming, so time spent paused does not shorten the hit
            // reaction.
            TimePause(paused);
        }

        public override void OnEnd()
        {
            // Forces the stand action even when the task is interrupted before its timer ends.
            Unit.Controller.DoForceAction(StateID.Stand);
            StopFlashEffect();
            StopShake();
        }
    }

}
