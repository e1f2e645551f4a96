/*
 * Single-target hitter without rebound or bullet-clash handling. The first hittable state on the
 * current floor with an ActionDamage gets tag-filtered actions, damage if _isAttack is set, and
 * despawn if _isDespawn is set. Accepted tags with no state, or ground tags, run the filtered
 * actions and despawn; actions not yet fired run at despawn through PreDespawnEvent.
 */
using UnityEngine;

public class GRollBallTargetHitter : GObjectHitTrigger
{
	private bool _isHited = false;
	private CharacterController _charController;

	protected override void OnSetInfo(IGObjectHitTriggerInfo info)
	{
		base.OnSetInfo(info);
		_isHited = false;
		_msObjectType = info.MSObjectType;
		_despawner.PreDespawnEvent = TriggerAction;
		_charController = MSUtil.FindComponentInChildren_Parent<CharacterController>( gameObject );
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
				// Targets failing these checks are ignored and the hitter keeps going.
				if (targetState.EnableHit && targetState.CurrentFloor == _currentFloor)
				{
					ActionDamage actionDamage = targetState.ComponentsObject.GetComponent<ActionDamage>();
					if (actionDamage != null)
					{
						_isHited = true;

						ExecuteTriggerAction(other, targetState, true); 

						if (_isAttack)
							actionDamage.Hit(transform, SourceObject, _weaponType, WeaponDieSkeleton, WeaponDieAni, WeaponDieEffect, _damage, _msObjectType, _attackerLevel, _fireRate, _weaponDamageCorrect, _skillPower, _reducePercent, _criticalChance, _criticalDamagePercent, _minDamagePercent, _maxDamagePercent, _debuffStatus);
						
						if (_isDespawn)
							_despawner.Despawn();
					}
				}
			}
			else
			{
				// _isHited stays false on this path.
				ExecuteTriggerAction(other, null, true);
				if (_isDespawn)
					_despawner.Despawn();
			}
		}
	}

	///<summary>到时间后都可以跑一次.</summary>
	void TriggerAction()
	{
		DoAction(transform);
	}
}
