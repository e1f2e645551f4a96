/*
 * Area hitter that damages colliders entering it, or entering the delayed-hit bullet that forwards
 * to OnTriggerMeaasge. Each collider is hit once until the list is cleared, and the list holds at
 * most EnableHitCount entries. ClearList empties it every FireRate seconds, so targets become
 * hittable again only after they re-enter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GAreaOneHitter : GObjectHitTrigger 
{
	public int EnableHitCount = int.MaxValue;
	/// <summary>
	/// Seconds between list clears; the default of 1000000 means clearing practically never
	/// happens.
	/// </summary>
	public float FireRate = 1000000f;
	// 子弹被联系过得物件.
	private List<Collider> _attackedObjects = new List<Collider>(5);
	/// <summary>
	/// Shared by all instances; the first Awake resolves the layer index and later ones reuse it.
	/// </summary>
	public static int DetectRayAttackLineLayer = -1;

	void Awake()
	{
		if (DetectRayAttackLineLayer == -1)
		{
			DetectRayAttackLineLayer = LayerMask.NameToLayer("DetectRayAttackLine");
		}
	}

	protected override void OnSetInfo(IGObjectHitTriggerInfo info)
	{
		base.OnSetInfo(info);
		_attackedObjects.Clear();
		// ClearList reschedules itself after each wait, so clearing repeats while the coroutine
		// runs.
		StartCoroutine(ClearList());
	}

	void OnTriggerEnter(Collider other)
	{
		OnTriggerMeaasge(other);
	}

	protected override void OnTriggerMeaasge(Collider other)
	{
		if (other.gameObject.layer != DetectRayAttackLineLayer)
		{
			// With the default int.MaxValue this cap never applies.
			if (_attackedObjects.Count >= EnableHitCount)
				return;
			for (int i = 0; i < _attackedObjects.Count; i++ )
			{
				Collider attackState = _attackedObjects[i];
				if (attackState == other)
					return;
			}

			EObjectHitTags targetHitTag = _targetHitTags.ConvertTag(other.tag);
			EObjectTags targetTag = _targetTags.ConvertTag(other.tag);
			if (_fixedHitTags.HasValue(targetHitTag))
			{
				DoTriggerEvent(other);
			}
			else if ( _targetHitTags.HasValue(targetHitTag) || _targetTags.HasValue(targetTag))
			{
				DoTriggerEvent(other);
			}
			else if(IsDelayHit && _targetTags.HasValue(targetTag))
			{
				DoTriggerEvent(other);
				DoAction(other.transform);
			}
		}
	}

	void DoTriggerEvent(Collider other)
	{
		IGBaseicState targetState = GComponentUtil.GetInterfaceInParent<IGBaseicState>(other.transform);
		if (targetState != null &&  targetState.EnableHit && targetState.CurrentFloor == _currentFloor)
		{
			// Recorded before the ActionDamage lookup, so a target without one still counts toward
			// EnableHitCount.
			_attackedObjects.Add(other);
			ActionDamage actionDamage = targetState.ComponentsObject.GetComponent<ActionDamage>();
			if (actionDamage != null)
			{
				// With executeCheck false, every action runs whatever its Tags or IsExecuted.
				ExecuteTriggerAction(other,targetState,false);

				actionDamage.Hit(transform, SourceObject, _weaponType, WeaponDieSkeleton, WeaponDieAni, WeaponDieEffect, _damage, _msObjectType, _attackerLevel, _fireRate, _weaponDamageCorrect, _skillPower, _reducePercent, _criticalChance, _criticalDamagePercent, _minDamagePercent, _maxDamagePercent,_debuffStatus);
			}
		}
	}
	/// <summary>每过一段时候清理一下被攻击过的列表.</summary>
	IEnumerator ClearList()
	{
		yield return new WaitForSeconds(FireRate);
		_attackedObjects.Clear();
		StartCoroutine(ClearList());
	}
}
