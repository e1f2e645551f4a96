/// <summary>
/// Attack type of a slug weapon (MSWeaponInfo.AttackType): Missile fires straight ahead, the same
/// number as AttackType.Slug_Range_Shot8.
/// </summary>
public enum SlugAttackType
{
	None = 0,
	Missile = 8,
}
