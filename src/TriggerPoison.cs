/*
 * Applies a poison debuff to the hit object's ActionDebuff using the stored info's
 * KeepAttackDamage, KeepAttackTime and DebuffPercent; OnSetInfo must run first.
 */
using UnityEngine;

public class TriggerPoison : GTriggerAction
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
			componentDebuff.DebuffPoison(_hitInfo.KeepAttackDamage, _hitInfo.KeepAttackTime, _hitInfo.DebuffPercent);
		}
	}
}
