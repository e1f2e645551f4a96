/// <summary>
/// Attack type of a hero weapon (MSWeaponInfo.AttackType); the same numbers as the weapon members
/// of AttackType.
/// </summary>
public enum MSAttackType
{
	None = 0,
	Melee = 1,
	Rapid = 2,
	Grenade = 3,
	Charge = 4,
	Spread = 5,
	PenetrateSpread = 6,
}
