/// <summary>
/// Attack type of a hero weapon (MSWeaponInfo.AttackType): the weapon table's numbers, as
/// EWeaponAttackTypes and MSHeroController.CacheWeapons read them (2 melee, 6 grenade).
/// </summary>
public enum MSAttackType
{
	None = 0,
	Melee = (int)EWeaponAttackTypes.Knife,
	Rapid = (int)EWeaponAttackTypes.Gun,
	Grenade = (int)EWeaponAttackTypes.Grenade,
	Charge = (int)EWeaponAttackTypes.CamelGun,
	Spread = (int)EWeaponAttackTypes.Bomb,
	PenetrateSpread = (int)EWeaponAttackTypes.GunAtTarget,
}
