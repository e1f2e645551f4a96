/*
 * Defines flag sets for despawn triggers, hit tags and object tags, where each member is one bit
 * combined with |, plus pool kinds and weapon attack kinds valued 0 to 8.
 */
using System;

[Flags]
public enum EDespawnType
{
	/// <summary>
	/// Distance is 0, so it is the value whenever no other despawn bit is set.
	/// </summary>
	Distance = 0,
	Timer = 1,
	Sector = 2
}
[Flags]
public enum EObjectHitTags
{
	NULL = 0,
	HeroBody = 1,
	SlugBody = 2,
	EnemyBody = 4,
	Ground = 8,
	Object = 16,
	SkillObject = 32,
	BlueTeamBody = 64,
	RedTeamBody = 128,
	BreakableFloor = 256,
	Lift = 512,
	Wall = 1024,
	Door = 2048
}
[Flags]
public enum EObjectTags
{
	NULL = 0,
	Hero = 1,
	Slug = 2,
	Enemy = 4,
	NPC = 8,
	Boss = 16,
	Ground = 32,
	Object = 64,
	SkillObject = 128,
	BlueTeam = 256,
	RedTeam = 512,
	BreakableFloor = 1024,
	Lift = 2048,
	Wall = 4096,
	Door = 8192
}
public enum EPoolTypes
{
	MSObject,
	MSBullet,
	MSEffect
}
public enum EWeaponAttackTypes
{
	None,
	Gun,
	Knife,
	Bomb,
	GunAtTarget,
	KnifeLikeBomb,
	Grenade,
	PlayerAtTarget,
	CamelGun
}
