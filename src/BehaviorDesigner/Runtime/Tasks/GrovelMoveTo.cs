/*
 * Uses MoveTo's movement but shows the grovel form of it. Animation names are built the same way
 * as in Grovel, with "Shot" plus GetDirection in the Skill state and otherwise "_" plus
 * GetAniName(false). DoAction puts the unit in GrovelMove instead of a plain move. OnEnd runs
 * MoveTo's teardown first and then undoes GrovelMove.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class GrovelMoveTo : MoveTo
    {
        public override void CreateAnimationName()
        {
            var state = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            // The builder is shared between calls, so it is cleared before the base state string
            // is appended.
            aniNameBuilder.Length = 0;
            aniNameBuilder.Append(state);
            if (MSUtil.CheckState(Unit.StateID, StateID.Skill))
            {
                if (!aniNameBuilder.ToString().Contains("Shot"))
                {
                    aniNameBuilder.Append("Shot");
                }

                var dir = GetDirection(aniNameBuilder.ToString());
                // GetDirection returns a whole name, so it replaces the builder's contents.
                aniNameBuilder = new System.Text.StringBuilder(dir);
            }
            else
            {
                aniNameBuilder.Append("_");
                aniNameBuilder.Append(GetAniName(false));
            }
            AnimationName = aniNameBuilder.ToString();
        }

        public override void DoAction()
        {
            // Any base code that calls DoAction therefore enters GrovelMove instead.
            Unit.Controller.DoAction(StateID.GrovelMove);
        }

        public override void OnEnd()
        {
            base.OnEnd();
            Unit.Controller.UndoAction(StateID.GrovelMove);
        }
    }
}
