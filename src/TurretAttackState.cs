/*
 * Attack state for turrets, driven by Spine events. "_Complete" events or the end of a "Shot"
 * animation hand control back, "Event_Shot" fires the ranged weapon, and "Event_Shake" shakes the
 * camera. Weapon caching keeps only ranged weapons, and weapons of attack type 3 pick a target
 * before firing.
 */
using UnityEngine;

using Spine;

public class TurretAttackState : AttackState
{
	public TurretAttackState(){}

	protected override void Awake()
	{
		StateType = global::StateType.Attack;
	}

	protected override void OnEvent(object _sender, EventTriggeredArgs _args)
	{
		// The checks run in this order, so an event name holding both "_Complete" and "Event_Shot"
		// only resumes.
		if (_args.Event.Data.Name.Contains("_Complete"))
		{
			StateController.Owner.ResumeController();
		}
		else if (_args.Event.Data.Name.Contains("Event_Shot"))
		{
			FireRangedWeapon();
		}
		else if (_args.Event.Data.Name.Contains("Event_Shake"))
		{
			CameraShake._instance.Shake(CameraShake.Axis.Both, 0.04f, 0.05f);
		}
	}

    protected override void OnComplete(object _sender, CompleteArgs _args)
	{
        if (_sender.ToString().Contains("Shot"))
        {
            StateController.Owner.ResumeController();
        }
	}

	protected override void CacheWeapons()
	{
		MSWeapon[] weapons = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
		for (int i = 0; i < weapons.Length; i++)
		{
			// Stops after s_maxWeaponCount entries, and the last ranged weapon in that range wins.
			// For example, with a max of 2 and weapons [ranged A, ranged B, ranged C],
			// RangedWeapon becomes B.
			if (MSState.s_maxWeaponCount <= i)
			{
				return;
			}
	
			if (MSUtil.IsRangedWeapon(weapons[i]))
			{
				RangedWeapon = weapons[i];
			}
		}
	}

	protected override void FireRangedWeapon()
	{
		if (RangedWeapon != null)
		{
			// 火箭炮
			if (RangedWeapon.Property.AttackType == 3)
			{
				// 目前是打敌人角色，还是怪兽都行
				MSGameObject owner = CharacterManager.Instance.CharacterList.Find(delegate(MSGameObject rhs) { return rhs.CompareTag("Hero"); });

				if (owner != null && !owner.IsDead)
				{
					StateController.Owner.Target = owner;
				}
				else
				{
					MSGameObject roundm = CharacterManager.Instance.FindActiveSlug();
					StateController.Owner.Target = roundm;
				}

				if (StateController.Owner.Target != null)
				{
					RangedWeapon.FireTarget(StateController.Owner.Target.CachedTrans);
					RangedWeapon.Fire();
				}

				// Returning here keeps type 3 weapons from reaching the untargeted Fire below.
				return;
			}

			RangedWeapon.Fire();
		}
	}
}
