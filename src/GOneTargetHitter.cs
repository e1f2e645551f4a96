/*
 * Single-target bullet whose first accepted contact ends it. A tag leading to a hittable state on
 * the same floor with an ActionDamage gets actions, optional damage and despawn. A tag with no
 * state, or a ground tag, gets tag-filtered actions and despawn. With _isBulletCollision, two
 * player bullets with different SourceTargetTags cancel each other; actions not fired by then run
 * at despawn through PreDespawnEvent.
 */
using UnityEngine;

public class GOneTargetHitter : GObjectHitTrigger
{
	private bool _isHited = false;

	protected override void OnSetInfo(IGObjectHitTriggerInfo info)
	{
		base.OnSetInfo(info);
		_isHited = false;
		_msObjectType = info.MSObjectType;
		_despawner.PreDespawnEvent = TriggerAction;
	}

	void OnTriggerEnter(Collider other)
	{
		if (_isHited)
			return;

		EObjectHitTags otherTags = _targetHitTags.ConvertTag(other.tag);

		if (!_excludeHitTags.HasValue(otherTags) && _targetHitTags.HasValue(otherTags))
		{
			IGBaseicState targetState = GComponentUtil.GetInterfaceInParent<IGBaseicState>(other.transform);
			if (targetState != null && !other.tag.IsGround())
			{
				// If the target cannot be hit, is on another floor or has no ActionDamage, nothing
				// happens and the bullet keeps going.
				if (targetState.EnableHit && targetState.CurrentFloor == _currentFloor)
				{
					ActionDamage actionDamage = targetState.ComponentsObject.GetComponent<ActionDamage>();
					if (actionDamage != null)
					{
						_isHited = true;

						ExecuteTriggerAction(other, targetState, true);

						// With _isAttack false the actions still run but no damage is dealt.
						if (_isAttack)
							actionDamage.Hit(transform, SourceObject, _weaponType, WeaponDieSkeleton, WeaponDieAni, WeaponDieEffect, _damage, _msObjectType, _attackerLevel, _fireRate, _weaponDamageCorrect, _skillPower, _reducePercent, _criticalChance, _criticalDamagePercent, _minDamagePercent, _maxDamagePercent, _debuffStatus);
						
						if (_isDespawn)
							_despawner.Despawn();


					}
				}
			}
			else
			{
				// _isHited stays false here, so with _isDespawn false later contacts are still
				// handled.
				ExecuteTriggerAction(other, null, true);
				if (_isDespawn)
					_despawner.Despawn();
			}
		}
		else if (_isBulletCollision)
		{
			if (other.tag != gameObject.tag || gameObject.tag != "PlayerBullet")
				return;

			GObjectHitTrigger hitTrigger = MSUtil.FindComponentInChildren_Parent<GObjectHitTrigger>(other.gameObject);
			if (hitTrigger == null)
				return;

			// Bullets with equal SourceTargetTags ignore each other.
			if (SourceTargetTags == hitTrigger.SourceTargetTags)
				return;

			_isHited = true;
			ExecuteTriggerAction(other, null, true);
			if (_isDespawn)
				_despawner.Despawn();

			hitTrigger.ExecuteTriggerAction(other,null,true);

			if (hitTrigger.IsDespawn && hitTrigger.Despawner != null)
				hitTrigger.Despawner.Despawn();
		}
	}

	void TriggerAction()
	{
		DoAction(transform);
	}
}
