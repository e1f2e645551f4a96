/*
 * Skill variant of the follow-up bullet trigger. It resolves the owning MSSkill from the hit info
 * and, when it finds one, spawns and positions the bullet through that skill rather than through
 * this component. It sets _isExecuted itself, so later hits start nothing, and it never runs the
 * base trigger action. ApplyLotation copies this object's local rotation onto the bullet.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Trigger after skill.
/// </summary>
public class TriggerAfterSkill : TriggerAffterAttack
{
    public bool ApplyLotation = false;

	MSSkill _skill;

	protected override void OnSetInfo(IGKeepAttack info)
    {
        base.OnSetInfo(info);
		SkillInterface skillInfo = info as SkillInterface;
		if(skillInfo!=null)
		{
			_skill = skillInfo.Skill;
		}
		else
		{
			_skill = info as MSSkill;
		}
    }

    public override void DoAction(Transform other)
    {
        if (_waitMessage)
        {
            return;
        }
        RealDoAction(other);
    }

    protected override void RealDoAction(Transform other)
    {
        if (!IsExecuted)
        {
            _targetTrans = other;
            StartCoroutine(MoveDelay());
            _isExecuted = true;
        }
        
    }


    IEnumerator MoveDelay()
    {
        if (delayFileTime != 0)
        {
            yield return new WaitForSeconds(delayFileTime);
        }
        GameObject go = _skill != null ? _skill.GenerateSkillBullet(BulletName) : MSObjectGenerator.Instance.GenerateBullet(BulletName);
        
         
        Vector3 pos = transform.position; 
        
         
       


        // Unlike the base version, a target is required here: there is no fallback to this
        // object's position, and _targetPosition is not updated.
        Vector3 targetPos = _targetTrans.position;

        if (ForceDepth || _targetTrans.tag.IsGround())
        {
            pos.z = SpawnDepth;
        }
        else
        {
            pos.z = targetPos.z + SpawnDepth;
        }
        
		Quaternion qu = Quaternion.identity;
		if(ApplyLotation)
		{
			qu = transform.localRotation;
		}

		if(_skill!=null)
		{
			GPositionSetter.SetPosition<MSSkill>(go, _skill, pos, qu);
		}
		else
		{
			
			GPositionSetter.SetPosition<TriggerAffterAttack>(go, this, pos, qu);
		}
    }
}
