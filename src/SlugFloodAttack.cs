/*
 * Puts the owner's slug into flood attack mode from a parameter set and undoes it on stop.
 * Starting sets the controller flag, stores a power bonus on the slug data, scales every weapon's
 * FireRate and plays a start effect. Stopping clears the flag and bonus, restores FireRate from
 * each weapon's Property and swaps the start effect for an end effect.
 */
using UnityEngine;

public class SlugFloodAttack : MSComponent
{
	private SlugFloodAttackParams m_slugFloodAttackParams = null;
	private Transform m_floodStartEffect = null;

	#region Public Methods

	public void StartFloodAttack(SlugFloodAttackParams _slugFloodAttackParams)
	{
		if(_slugFloodAttackParams == null)
		{
			return;
		}

		m_slugFloodAttackParams = _slugFloodAttackParams;
		SetSlugControllerFloodAttackMode(true);
		ApplyPowerUp(m_slugFloodAttackParams.PowerPercent);
		ApplyFireRateDown(m_slugFloodAttackParams.FireRateDown);

		// The returned transform is kept so that StopFloodAttack can stop this effect.
		m_floodStartEffect = PlayEffect(m_slugFloodAttackParams.StartEffect, Owner.Center.localPosition, Owner.CachedTrans);
	}

	public void StopFloodAttack()
	{
		SetSlugControllerFloodAttackMode(false);
		RemovePowerUp();
		RemoveFireRateDown();

		StopEffect(m_floodStartEffect);
		m_floodStartEffect = null;

		// The mode and stats are reset even when no start was recorded. The end effect plays only
		// after a start.
		if(m_slugFloodAttackParams == null)
		{
			return;
		}

		PlayEffect(m_slugFloodAttackParams.EndEffect, Owner.Center.position);
		m_slugFloodAttackParams = null;
	}

	#endregion

	/// <summary>
	/// Sets the flood attack.
	/// 슬러그를 연계 공격 상태로 만든다. 
	/// 연계 공격 상태일 때 슬러그는 주변의 적을 체크하지 않고 무조건 제일 가까운 적을 공격한다.
	/// </summary>
	/// <param name="_isFloodAttack">If set to <c>true</c> is flood attack.</param>
	private void SetSlugControllerFloodAttackMode(bool _isFloodAttack)
	{
		SlugController slugController = Owner.Controller as SlugController;
		if(slugController != null)
		{
			slugController.IsFloodAttackMode = _isFloodAttack;
		}
	}

	private void ApplyPowerUp(int _powerPercent)
	{
		MSSlugData slugData = Owner.GameObjectData as MSSlugData;
		if(slugData != null)
		{
			slugData.FloodAttckPowerUp = _powerPercent;
		}
	}

	private void RemovePowerUp()
	{
		MSSlugData slugData = Owner.GameObjectData as MSSlugData;
		if(slugData != null)
		{
			slugData.FloodAttckPowerUp = 0;
		}
	}

	private void ApplyFireRateDown(float _fireRateDown)
	{
		if(Owner.Weapons == null)
		{
			return;
		}

		for(int i = 0; i < Owner.Weapons.Length; i++)
		{
			// The value is a percentage of the current rate. For example, FireRate 0.5 with
			// FireRateDown 80 becomes 0.5 × 0.8 = 0.4.
			Owner.Weapons[i].FireRate *= _fireRateDown * 0.01f;
		}
	}

	private void RemoveFireRateDown()
	{
		if(Owner.Weapons == null)
		{
			return;
		}

		for(int i = 0; i < Owner.Weapons.Length; i++)
		{
			// The rate is restored from the weapon's Property, not by dividing the scaled value
			// back.
			Owner.Weapons[i].FireRate = Owner.Weapons[i].Property.FireRate;
		}
	}
}
