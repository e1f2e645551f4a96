/*
 * Base behavior tree action for the vehicle movement phases, built on MoveTo. OnStart fails early
 * when a casting skill disallows movement. Otherwise it runs MoveTo's start, subscribes to the
 * Spine Complete event and plays the animation. Any completion runs the shared Move completion
 * handling and sets status to Success, and OnEnd removes the handler. CreateAnimationName
 * collapses move and jump states to Move or Jump and appends _Front_.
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
    public class VehicleMoveAni : MoveTo
    {
        protected string _extralName;
        protected string _extralNameUnderLine;

        protected SlugObject SlugObj
        {
            get { return Unit as SlugObject; }
        }

        public override void OnStart()
        {
            if (Unit.CastingSkill != null && !Unit.CastingSkill.Res.IsMove)
            {
                // This return comes before the subscription, so a failed start adds no completion
                // handler.
                status = TaskStatus.Failure;
                return;
            }

            base.OnStart();
            m_skeletonAnim.state.Complete += OnComplete;
            status = this.Play();
        }


        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            OnCompleteCommon(_sender, _args, StateID.Move);

            // Unlike the jump base, completion of any clip ends the task here, not only one named
            // for movement.
            status = TaskStatus.Success;
        }

        public override void CreateAnimationName()
        {
            _extralName = string.Empty;
            _extralNameUnderLine = string.Empty;
            string nStateStr = MSUtil.GetBaseStateStr(Unit.StateID, Unit);
            aniNameBuilder.Length = 0;

            // The checks run in order, so a state string containing both Move and Jump ends as
            // Jump. With _extralName empty, a Move state gives Move_Front_.
            if (nStateStr.Contains("Move")) { nStateStr = "Move"; }
            if (nStateStr.Contains("Jump")) { nStateStr = "Jump"; }
            aniNameBuilder.Append(nStateStr);



            aniNameBuilder.Append("_");
            aniNameBuilder.Append("Front");
            aniNameBuilder.Append("_");
            aniNameBuilder.Append(_extralName);

            AnimationName = aniNameBuilder.ToString();
        }

        public override void OnEnd()
        {
            m_skeletonAnim.state.Complete -= OnComplete;
        }
    }
}
