using UnityEngine;

/// <summary>
/// None is 0, the default.
/// </summary>
[SerializeField]
public enum AttackType
{
	None,
	Melee,
	Shot,
	Omni,

	// Weapon attack types (MSWeaponInfo.AttackType), numbered as MSAttackType: Gun and Range are
	// the rapid gun, Button and NoState the charge weapon fired by its own button, Skill the
	// spread gun and BossMelee the penetrating spread gun.
	Gun = 2,
	Range = 2,
	Grenade = 3,
	Button = 4,
	NoState = 4,
	Skill = 5,
	BossMelee = 6,
	AT_MELEE = 1,
	AT_LASER = 7,

	// Slug weapons: 2 is the knife, 8 the gun that fires straight ahead (SlugAttackType.Missile).
	Slug_Melee_Knife = 2,
	Slug_Range_Shot8 = 8,
}
