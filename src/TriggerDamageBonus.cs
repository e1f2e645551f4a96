/*
 * Applies a damage-bonus debuff to the hit object's ActionDebuff, credited to the SourceObject of
 * the info stored by OnSetInfo, which must run before any hit.
 */
using UnityEngine;

public class TriggerDamageBonus : GTriggerAction
{
	IGKeepAttack _hitInfo;

	protected  void OnSetInfo(IGKeepAttack info)
	{
		_hitInfo = info;
	}

	public override void DoAction(Transform other)
	{
		base.DoAction(other);
		
		ActionDebuff componentDebuff = other.GetComponentInMSComponentObject<ActionDebuff>();
		if (componentDebuff != null)
		{
			componentDebuff.DebuffDamageBonus(_hitInfo.SourceObject, 100, 100, 5);
		}
	}
}
