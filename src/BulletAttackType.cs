/// <summary>
/// Bullet attack kinds valued 0 to 19, with Max (20) as their count; values 0–8 match
/// EWeaponAttackTypes except Knife and Gun, which are swapped.
/// </summary>
public enum BulletAttackType
{
	None,
	Knife,
	Gun,
	Bomb,
	GunAtTarget,
	KnifeLikeBomb,
	Grenade,
	PlayerAtTarget,
	CamelGun,
	Tracking,
	GuidedMissile,
	Laser,
	RollBall,
	FixedDirection,
	GuidedMissileCurve,
	GuidedMissileTrace,
	GuidedMissileTraceRush,
	GuideMissileRushCurve,
	GuideMultipleMissileTrace,
	TraceMissileCurve,
	Max
}
