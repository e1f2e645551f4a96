/*
 * The hero version of Sit. It builds the clip name from the base state, the facing and GetAniName,
 * and plays it looping on the upper skeleton only. OnStart hides the body through a coroutine and
 * plays the clip, replacing Sit's own OnStart without calling it. Updating and ending are left to
 * Sit.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Hero")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]

    public class HeroSit : Sit
    {

        public override void CreateAnimationName()
        {
            var state = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            // Clears the shared builder before the three parts are joined with underscores.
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
            // Only the upper skeleton is driven, since the body is hidden in OnStart.
            status = ChangeAnimation(0,AnimationName, true, false, skeletonAnimUpper);
            return status;
        }

        public override void OnStart()
        {
            Unit.StartCoroutine(SetActiveBody(false));
            status = Play();
        }
    }
}
