/// <summary>
/// Weapon kinds (MSWeaponInfo.WeaponType) the states single out: the default bullet weapon is
/// the type a weapon row leaves unset.
/// </summary>
public static class MSWeaponType
{
	public const int BulletBillDefault = 0;
}
