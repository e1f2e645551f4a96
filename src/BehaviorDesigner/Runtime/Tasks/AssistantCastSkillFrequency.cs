/*
 * Casts the ready skill, then keeps triggering it in rounds until the task ends. OnStart does the
 * same select-and-cast steps as the single-cast task. It then resolves one Spine bone per name in
 * Directions and starts TriggerSkill on the unit. Each round waits out any pause and then Speed
 * frames. For every bone, it moves SkillDirection onto the bone, aims it outward from the body and
 * triggers the skill. The round then starts a new coroutine and stores its handle in _trigger.
 * OnEnd stops that handle and clears CastingSkill. OnUpdate stays Running unless the unit becomes
 * invalid or blocked.
 */
using System.Collections;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using Spine;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
    [TaskIcon("{SkinColor}WaitIcon.png")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
    [TaskCategory("Movement/Assistant")]
    public class AssistantCastSkillFrequency : BaseAction
    {
        public SharedString[] Directions;
        
        public SharedInt Speed;

        SkeletonAnimation sk;

        List<Bone> Bones = new List<Bone>();

        AssistantObject _assistantObj;

        Skill _skill;

        Coroutine _trigger;

        public override void OnStart()
        {
            _assistantObj = Unit as AssistantObject;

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

            // A failed Cast sets Failure, but execution goes on, so bones are still resolved and
            // the trigger loop still starts.
            if (_skill.Cast() != Err.Ok)
                status = TaskStatus.Failure;

            sk = Unit.GetComponentInChildren<SkeletonAnimation>();

            // With no bone names or no skeleton, no coroutine starts, so this task casts the skill
            // but never triggers it.
            if (Directions == null || Directions.Length == 0 || sk == null)
                return;

            // Cleared first so bones from an earlier run of the task don't pile up in the list.
            Bones.Clear();
            for (int i = 0; i < Directions.Length; i++)
            {
                // Bones keeps the order of Directions, and each FindBone result is added as
                // returned.
                Bones.Add(sk.skeleton.FindBone(Directions[i].Value));
            }

            // The coroutine runs on the unit's MonoBehaviour. Its handle is kept so OnEnd can stop
            // it.
            _trigger = Unit.StartCoroutine(TriggerSkill());
        }

        IEnumerator TriggerSkill()
        {
            // Checked once per frame end, so no round fires while the game is paused.
            while (GameStatus.instance.CurInGameProgress == GameStatus.InGameProgress.IsPaused)
                yield return new WaitForEndOfFrame();

            // Speed counts frames between rounds. For example, Speed 30 means 30 end-of-frame
            // waits, and 0 or less means none.
            for (int i = 0; i < Speed.Value; i++)
            {
                yield return new WaitForEndOfFrame();
            }

            if (_skill == null)
                yield break;

            if (Bones != null && Bones.Count != 0)
            {
                for (int i = 0; i < Bones.Count; i++)
                {
                    // Places SkillDirection at the bone, converted to a local position with the
                    // skeleton's local scale.
                    _assistantObj.SkillDirection.localPosition = MSUtil.GetLocalPosByBone(Bones[i], _assistantObj.SkillDirection.transform.localPosition, sk.transform.localScale);
                    // The angle comes from the vector from body to SkillDirection. For example,
                    // (0,1) gives atan2 = 90°, so SkillDirection is rotated 90° about z, and
                    // (-1,0) gives 180°.
                    Vector3 _direction = (_assistantObj.SkillDirection.position - _assistantObj.Body.transform.position).normalized;
                    float angle = Mathf.Atan2(_direction.y, _direction.x) * Mathf.Rad2Deg;
                    _assistantObj.SkillDirection.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
                    // Fires once per bone per round, each shot from that bone's position and
                    // angle.
                    DoSkill();
                }
            }
            else
            {
                DoSkill();
            }

            // Each round starts a fresh coroutine, so triggering goes on until the task ends.
            _trigger = Unit.StartCoroutine(TriggerSkill());
        }

        void DoSkill()
        {
            if (_skill == null)
                return;

            // Triggers at SkillDirection's world position. A failure sets status, but OnUpdate
            // does not read status.
            status = _skill.Trigger(_assistantObj.SkillDirection.position) != Err.Ok ? TaskStatus.Failure : status;
        }

        public override TaskStatus OnUpdate()
        {
            if (!Unit.IsValid())
                return TaskStatus.Failure;

            if (Unit.Motion.IsBlocked)
                return TaskStatus.Failure;

            // Never finishes on its own. The task ends only through an invalid or blocked unit or
            // when the tree stops it.
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            // Stopping the stored handle ends the chain of rounds, since each round starts the
            // next one.
            if (_trigger != null)
            {
                Unit.StopCoroutine(_trigger);
                _trigger = null;
            }
            Unit.CastingSkill = null;
        }

    }


}
