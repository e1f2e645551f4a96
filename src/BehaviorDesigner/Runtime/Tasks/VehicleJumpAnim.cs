/*
 * Base behavior tree action for the vehicle jump phases. It builds a Jump_Front_ style animation
 * name and subscribes to the Spine animation state's Complete event in OnStart, removing the
 * handler in OnEnd. It reports Running until a completion whose sender text contains Jump sets
 * status to Success. OnStart fails early when the unit is casting a skill that does not allow
 * movement. VehicleJumpStart, VehicleJumpLoop and VehicleJumpEnd change the clip choice and the
 * jump sub-state.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Spine;
using Spine.Unity;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Movement/Vehicle/Manual")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    public class VehicleJumpAnim : BaseAction
    {
        /// <summary>
        /// CreateAnimationName resets both to empty. Subclasses append _extralNameUnderLine to
        /// their clip names.
        /// </summary>
        protected string _extralName;
        protected string _extralNameUnderLine;

        protected SlugObject SlugObj
        {
            get { return Unit as SlugObject; }
        }

        public override void CreateAnimationName()
        {
            _extralName = string.Empty;
            _extralNameUnderLine = string.Empty;
            string nStateStr = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            aniNameBuilder.Length = 0;

            // Any jump variant collapses to Jump. With _extralName empty, a state string
            // containing Jump becomes Jump_Front_.
            if (nStateStr.Contains("Jump")) { nStateStr = "Jump"; }

            aniNameBuilder.Append(nStateStr);
            aniNameBuilder.Append("_");
            aniNameBuilder.Append("Front");
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(_extralName);

            AnimationName = aniNameBuilder.ToString();
        }

        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            // Completions of other clips are ignored, so only a finishing jump animation ends the
            // task.
            if (!_sender.ToString().Contains("Jump")) return;
            status = TaskStatus.Success;
        }

        public override void OnStart()
        {
            // The handler is added before the skill check, so a task that fails here still has it
            // attached until OnEnd removes it.
            m_skeletonAnim.state.Complete += OnComplete;

            // A null CastingSkill means no skill is in progress, and the jump goes ahead.
            if (Unit.CastingSkill != null && !Unit.CastingSkill.Res.IsMove)
            {
                status = TaskStatus.Failure;
                return;
            }
            status = this.Play();
            if (status == TaskStatus.Failure) return;

            if (Unit.Motion.IsJumping) return;
        }



        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
            {
                return TaskStatus.Failure;
            }

            if (status == TaskStatus.Success) return TaskStatus.Success;

            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            m_skeletonAnim.state.Complete -= OnComplete;
        }
    }
}
