/*
 * Runs a MoveTo movement task, but when the unit is a MonsterObject whose resource has a ready
 * animation name, that name replaces the animation MoveTo would choose.
 */
namespace BehaviorDesigner.Runtime.Tasks
{
    using UnityEngine;

    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    public class AppearMoveTo : MoveTo
    {
        public AppearMoveTo()
        {
        }
        public override void CreateAnimationName()
        {
            MonsterObject monsterObj = Unit as MonsterObject;
            // A unit that is not a MonsterObject, or a null or empty ReadyAniName, falls through
            // to MoveTo's own naming.
            if (monsterObj != null && !string.IsNullOrEmpty(monsterObj.Res.ReadyAniName))
            {
                AnimationName = monsterObj.Res.ReadyAniName;
            }
            else
            {
                base.CreateAnimationName();
            }
        }
    }
}
