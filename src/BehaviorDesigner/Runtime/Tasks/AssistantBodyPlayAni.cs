/*
 * Plays a named animation on an assistant unit's body skeleton and reports when it is done.
 * OnStart hooks the skeleton's Complete and Event callbacks, starts the animation on track 0 and
 * applies side effects chosen by the animation name. OnEnd unhooks both callbacks, so each OnStart
 * must be paired with OnEnd. Spine events fire the ready skill on shot events and spawn an effect
 * on effect events. A one-shot animation succeeds after its Complete callback, while a looping one
 * is ended by the base-class timer started with waitTime.
 */
namespace BehaviorDesigner.Runtime.Tasks
{
    using System;
    using UnityEngine;
    using SpineUObject = Spine.Unity.SkeletonAnimation;

    /// <summary>
    /// 控制辅助机主体的播放
    /// </summary>
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    public class AssistantBodyPlayAni : BaseAction
    {
        public SharedString AniName;
        private AssistantObject assistant;
        public SharedInt EffectId = 0;
        /// <summary>
        /// Set only by OnComplete, and only for non-looping animations. OnUpdate turns it into
        /// Success.
        /// </summary>
        private bool playEnd = false;
        public SharedBool IsLoop = false;

        private GameObject m_effect;
        public AssistantBodyPlayAni()
        {
        }

        /// <summary>
        /// 重置的时间
        /// </summary>
        private float waitTime = 1f;

        public override void OnStart()
        {
            // Unit must be an AssistantObject. Otherwise the as-cast yields null and the
            // subscriptions below throw.
            assistant = Unit as AssistantObject;
            assistant.BodyAni.state.Complete += OnComplete;
            assistant.BodyAni.state.Event += OnEvent;
            assistant.BodyAni.state.SetAnimation(0, AniName.Value, IsLoop.Value);
            // These are substring checks on the name: a name containing Die also spawns the die
            // effect, and one containing Stand stops the unit's motion.
            if (AniName.Value.Contains("Die"))
                playEffect(assistant.Res.DieEffect);
            if (AniName.Value.Contains("Stand"))
                assistant.Motion.Stop();
            // A looping animation never raises playEnd, so the timer is what bounds the task.
            if (IsLoop.Value)
                SetStartTime(waitTime);
            playEnd = false;
        }

        /// <summary>
        /// Looks the effect up in EffectTable and moves a newly generated effect to the unit's
        /// position. An unknown id or a failed generation is skipped silently. The parameter hides
        /// the EffectId field.
        /// </summary>
        private void playEffect(int EffectId)
        {
            ResEffect resEffect = EffectTable.Get(EffectId);
            if (resEffect != null)
            {
                m_effect = MSObjectGenerator.Instance.GenerateEffect(resEffect.Name);
                if (m_effect != null)
                {
                    m_effect.transform.position = Unit.gameObject.transform.position;
                }
            }

        }

        protected void OnEvent(object _sender, Spine.EventTriggeredArgs _args)
        {
            if (_args.Event.Data.Name.Contains("Event_Shot"))
            {
                // Facing left rotates the skill direction 180 degrees about Z, any other facing
                // uses 0. The skill then fires from FirePoint, or from the origin when there is no
                // fire point.
                float angle = assistant.CurDirection == MSDirection.Left ? 180.0f : 0f;
                assistant.SkillDirection.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));

                if (assistant.FirePoint != null)
                {
                    assistant.ReadySkill.Trigger(assistant.FirePoint.position);
                }
                else
                {
                    assistant.ReadySkill.Trigger(Vector3.zero);
                }
            }
            // Effect events do nothing while EffectId is 0 or negative.
            if (_args.Event.Data.Name.Contains("Event_Effect") && EffectId.Value > 0)
            {

                playEffect(EffectId.Value);

            }




        }
        protected override void OnComplete(object _sender, Spine.CompleteArgs _args)
        {
            // Completions of a looping animation are ignored because the timer decides instead.
            if (!IsLoop.Value)
            {
                playEnd = true;
            }
        }
        public override TaskStatus OnUpdate()
        {
            if (playEnd)
            {
                return TaskStatus.Success;
            }
            // A non-looping animation stays Running until its Complete callback. A looping one
            // returns the base timer's result.
            if (IsLoop.Value)
            {
                return OnUpdateTime();
            }
            else
            {
                return TaskStatus.Running;
            }

        }
        public override void OnPause(bool paused)
        {
            // paused的值是当前暂停的开关状态
            TimePause(paused);
        }
        public override void OnReset()
        {
            // Restores the one-second loop timer used by the next OnStart.
            waitTime = 1f;
        }
        public override void OnEnd()
        {
            assistant.BodyAni.state.Complete -= OnComplete;
            assistant.BodyAni.state.Event -= OnEvent;
        }
    }
}
