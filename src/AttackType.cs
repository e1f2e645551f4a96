using UnityEngine;

/// <summary>
/// None is 0, the default.
/// </summary>
[SerializeField]
public enum AttackType
{
	None,
	// A weapon row's AttackType (numbered as EWeaponAttackTypes) is read through Melee too.
	Melee = (int)EWeaponAttackTypes.Knife,
	Shot,
	Omni,

	// Weapon attack types (MSWeaponInfo.AttackType), numbered as EWeaponAttackTypes like
	// MSAttackType: Gun and Range are the rapid gun, Button and NoState the weapon that fires
	// without an attack animation, Skill and BossMelee the gun aimed at its target.
	Gun = (int)EWeaponAttackTypes.Gun,
	Range = Gun,
	Grenade = (int)EWeaponAttackTypes.Grenade,
	Button = (int)EWeaponAttackTypes.CamelGun,
	NoState = Button,
	Skill = (int)EWeaponAttackTypes.GunAtTarget,
	BossMelee = Skill,
	AT_MELEE = Melee,
	AT_LASER = (int)EWeaponAttackTypes.PlayerAtTarget,

	// Slug weapons: the knife, and the gun that fires straight ahead (SlugAttackType.Missile).
	Slug_Melee_Knife = Melee,
	Slug_Range_Shot8 = (int)EWeaponAttackTypes.CamelGun,
}
