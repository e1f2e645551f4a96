/*
 * Casts the assistant's ready skill once when the task starts and then finishes. OnStart switches
 * the controller to the skill state, takes ReadySkill, checks its target mode, selects it and
 * casts it. If a fire point exists, OnStart moves SkillDirection onto it before DoSkill triggers
 * the skill. Any failure on the way is written into status. OnUpdate looks only at unit validity
 * and blocked motion, so it otherwise returns Success on its first tick. OnEnd clears
 * CastingSkill.
 */
using BehaviorDesigner.Runtime.Tasks;
using Spine;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    public class AssistantCastSkill : BaseAction
    {
        public SharedInt[] Directions;

        public SharedBool CheckTarget = true;

        AssistantObject _assistantObj;

        Skill _skill;

        public override void OnStart()
        {
            _assistantObj = Unit as AssistantObject;

            // If a skill is already casting, the task returns at once: status is untouched and
            // nothing is cast or triggered.
            if (Unit.CastingSkill != null)
                return;

            Unit.Controller.DoAction(StateID.Skill);

            _skill = Unit.ReadySkill;

            if (_skill == null)
            {
                status = TaskStatus.Failure;
                return;
            }

            if (!_skill.CheckTargetMode())
            {
                status = TaskStatus.Failure;
                return;
            }

            Unit.SelectSkill(_skill);

            // Only a skill whose Cast returns Err.Ok goes on to be aimed and triggered.
            if (_skill.Cast() != Err.Ok)
            {
                status = TaskStatus.Failure;
                return;
            }

            // SkillDirection takes both the rotation and the position of the fire point, so the
            // triggered skill starts from there.
            if (_assistantObj.FirePoint != null)
            {
                Unit.SkillDirection.rotation = _assistantObj.FirePoint.rotation;
                Unit.SkillDirection.position = _assistantObj.FirePoint.position;
            }

            DoSkill();
        }

        void DoSkill()
        {
            if (_skill == null)
                return;

            // With CheckTarget true (the default), nothing is triggered while the unit has no
            // target. With it false, the skill is triggered anyway.
            if (Unit.Target == null && CheckTarget.Value)
                return;

            // A failed Trigger sets Failure. A successful one keeps whatever status already holds.
            status = _skill.Trigger(Vector3.zero) != Err.Ok ? TaskStatus.Failure : status;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (Unit.Motion.IsBlocked)
                return TaskStatus.Failure;

            return TaskStatus.Success;
        }

        public override void OnEnd()
        {
            // Clearing CastingSkill lets the next OnStart get past its early return.
            Unit.CastingSkill = null;
        }

    }


}
