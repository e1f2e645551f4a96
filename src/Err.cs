/// <summary>
/// Result codes with fixed values and gaps between them: Ok is 0, 1–23 cover general, skill and
/// buff results, 51–53 missing resources, 100–124 movement and targeting, and Max is 9999.
/// </summary>
public enum Err
{
	Ok = 0,
	System = 1,
	CreateObject = 2,
	Casting = 11,
	NoTarget = 12,
	InGlobalCD = 13,
	InSkillCD = 14,
	InReloading = 15,
	Miss = 16,
	NoSkill = 17,
	NoSkillAction = 18,
	NoAmmo = 19,
	MaxBuffCount = 20,
	IgnoreBuff = 21,
	BuffOnAdd = 22,
	BuffReset = 23,
	NoResBullet = 51,
	NoResSkill = 52,
	NoResBuff = 53,
	NoMovePoints = 100,
	Arrived = 101,
	Moving = 102,
	Standing = 103,
	InAttackingRange = 105,
	TargetIsDead = 107,
	FlyArrived = 114,
	Flying = 115,
	NoHero = 122,
	OutScreen = 123,
	TargetIsBoarding = 124,
	Max = 9999
}
