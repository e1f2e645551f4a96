/*
 * Area hitter that damages each matching collider once per OnSetInfo. A collider entering off the
 * DetectRayAttackLine layer, with a tag in _targetTags, is traced to its state object. That object
 * must accept hits and be on the same floor; then every registered trigger action runs,
 * ActionDamage.Hit is called and the collider is remembered.
 */
using UnityEngine;
using System.Collections.Generic;

public class GAreaOnHitterEnableTrigger : GObjectHitTrigger
{
	// 子弹被联系过得物件.
	private List<Collider> _attackedObjects = new List<Collider>(5);

	protected override void OnSetInfo(IGObjectHitTriggerInfo info)
	{
		base.OnSetInfo(info);
		// Reused instances start with an empty list, so earlier targets can be hit again.
		_attackedObjects.Clear();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer != LayerMask.NameToLayer("DetectRayAttackLine"))
		{
			// Skips colliders already in the list; DoTriggerEvent adds each damaged collider
			// until the next reset.
			foreach (Collider attackState in _attackedObjects)
			{
				if (attackState == other)
					return;
			}

			if (_targetTags.HasValue(other.tag))
				DoTriggerEvent(other);
		}
	}

	void DoTriggerEvent(Collider other)
	{
		IGBaseicState targetState = GComponentUtil.GetInterfaceInParent<IGBaseicState>(other.transform);
		if (targetState != null && targetState.EnableHit && targetState.CurrentFloor == _currentFloor)
		{
			ActionDamage actionDamage = targetState.ComponentsObject.GetComponent<ActionDamage>();
			if (actionDamage != null)
			{
				foreach( var action in _defaultTriggerActions )
				{
					action.DoAction(other.transform);
				}

				actionDamage.Hit(transform, SourceObject, _weaponType, WeaponDieSkeleton, WeaponDieAni, WeaponDieEffect, _damage, _msObjectType, _attackerLevel, _fireRate, _weaponDamageCorrect, _skillPower, _reducePercent, _criticalChance, _criticalDamagePercent, _minDamagePercent, _maxDamagePercent,0);
				// Only colliders whose target had an ActionDamage are recorded; the others are
				// checked again on their next entry.
				_attackedObjects.Add(other);

			}
		}
	}
}
