/*
 * Applies a frost debuff to the hit object's ActionDebuff. isCustomData selects the inspector
 * values maxFrostNum, damage and time; otherwise the stored info's MaxDamagePercent,
 * KeepAttackDamage and KeepAttackTime fill the same three arguments.
 */
using UnityEngine;

public class TriggerFrost : GTriggerAction
{
	public bool isCustomData;
	public int maxFrostNum;
	public int damage;
	public float time;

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
			if(!isCustomData)
			{
				componentDebuff.DebuffFrost(_hitInfo.MaxDamagePercent, _hitInfo.KeepAttackDamage, _hitInfo.KeepAttackTime);
			}
			else
			{
				componentDebuff.DebuffFrost(maxFrostNum, damage, time);
			}
		}
	}
}
