/*
 * Single-target bullet like GOneTargetHitter that can also bounce. While isRebound is set, a
 * GMoveBezierCurveToPosition was found and fewer than maxReboundNum bounces have happened, each
 * contact tagged exactly "Ground" calls setRebound and skips all hit handling. Other contacts
 * follow the same target, ground and bullet-clash rules, and leftover actions run at despawn
 * through PreDespawnEvent.
 */
using UnityEngine;

public class GOneTargetHitterRebound : GObjectHitTrigger
{
	private GMoveBezierCurveToPosition _moveBezier;
	public bool isRebound = false;
	public int maxReboundNum = 0;
	private bool _isHited = false;
	private int curReboundNum = 0;
	public float ReboundMaxRatio;
	public float ReboundMinusRatio;

	protected override void OnSetInfo(IGObjectHitTriggerInfo info)
	{
		base.OnSetInfo(info);
		_isHited = false;
		_msObjectType = info.MSObjectType;
		_despawner.PreDespawnEvent = TriggerAction;
		// The bounce counter restarts with each reuse.
		curReboundNum = 0;
		_moveBezier = MSUtil.FindComponentInChildren_Parent<GMoveBezierCurveToPosition>( gameObject );
		if (_moveBezier != null && isRebound)
		{
			// The ratios reach the mover only in rebound mode; otherwise its own values stay.
			_moveBezier.ReboundMaxRatio = ReboundMaxRatio;
			_moveBezier.ReboundMinusRatio = ReboundMinusRatio;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (_isHited)
			return;
		// Example: maxReboundNum 2 gives two bounces, and the third Ground contact falls through
		// to the hit checks below; with the default 0 no bounce happens.
		if (isRebound && _moveBezier != null && curReboundNum < maxReboundNum && other.tag == "Ground")
		{
			_moveBezier.setRebound();
			curReboundNum++;
			return;
		}

		EObjectHitTags otherTags = _targetHitTags.ConvertTag(other.tag);

		if (!_excludeHitTags.HasValue(otherTags) && _targetHitTags.HasValue(otherTags))
		{
			IGBaseicState targetState = GComponentUtil.GetInterfaceInParent<IGBaseicState>(other.transform);
			if (targetState != null && !other.tag.IsGround())
			{
				// Targets that cannot be hit, are on another floor or lack an ActionDamage are
				// ignored, and the bullet continues.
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

			if (SourceTargetTags == hitTrigger.SourceTargetTags)
				return;

			_isHited = true;
			ExecuteTriggerAction(other, null, true);
			if (_isDespawn)
				_despawner.Despawn();

			hitTrigger.ExecuteTriggerAction(other, null, true);
			if(hitTrigger.IsDespawn && hitTrigger.Despawner != null)
				hitTrigger.Despawner.Despawn();
			
		}
	}

	///<summary>到时间后都可以跑一次.</summary>
	void TriggerAction()
	{
		DoAction(transform);
	}
}
