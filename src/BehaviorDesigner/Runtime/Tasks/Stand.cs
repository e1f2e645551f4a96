/*
 * Behavior tree action that puts the unit into its Stand state, plays the matching animation and
 * waits a fixed or random time. OnStart forces the Stand action and arms BaseAction's timer with
 * the wait settings. It then plays the animation and stops the unit's motion. OnUpdate defers to
 * the timer while the unit stays valid, and OnPause pauses or resumes that timer. VihicleStand
 * builds on this with its own animation and timing.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
	public class Stand : BaseAction
	{
		[Tooltip("The amount of time to wait")]
		public SharedFloat waitTime = 1;
		[Tooltip("Should the wait be randomized?")]
        public SharedBool randomWait = false;
		[Tooltip("The minimum wait time if random wait is enabled")]
		public SharedFloat randomWaitMin = 1;
		[Tooltip("The maximum wait time if random wait is enabled")]
		public SharedFloat randomWaitMax = 1;

        /// <summary>
        /// Builds the clip name from the unit's base state string. In a Skill state it makes sure
        /// the name contains Shot and lets GetDirection produce the final name. Otherwise it
        /// appends an underscore and the result of GetAniName(false).
        /// </summary>
        public override void CreateAnimationName()
        {
            string nStateStr = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            // The builder is shared across calls, so it is emptied first to keep text from an
            // earlier name out of this one.
            aniNameBuilder.Length = 0;
            aniNameBuilder.Append(nStateStr);
          
            if (MSUtil.CheckState(Unit.StateID, StateID.Skill))
            {
                if (!aniNameBuilder.ToString().Contains("Shot"))
                {
                    aniNameBuilder.Append("Shot");
                }
                string _str = GetDirection(aniNameBuilder.ToString());
                
                // GetDirection returns a whole name, so the builder is replaced rather than
                // appended to.
                aniNameBuilder = new System.Text.StringBuilder(_str);
            }
            else
            {
                aniNameBuilder.Append("_");
                aniNameBuilder.Append(GetAniName(false));
            }

            AnimationName = aniNameBuilder.ToString();
        }

		public override void OnStart()
        {
            Unit.Controller.DoForceAction(StateID.Stand);
			// The wait is set up before Play, so the timer counts from the moment the animation
			// starts.
			SetStartTime(waitTime.Value, randomWait.Value, randomWaitMin.Value, randomWaitMax.Value);
            status = this.Play();

            
			Unit.Motion.Stop();
        }
        
        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            return OnUpdateTime();
        }
       
		public override void OnPause(bool paused)
		{
			TimePause(paused);
		}

		public override void OnReset()
		{
			// Restores the same defaults as the field initializers: a one-second fixed wait.
			waitTime = 1f;
			randomWait = false;
			randomWaitMin = 1f;
			randomWaitMax = 1f;
		}
	}
}
