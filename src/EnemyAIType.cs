/*
 * Serializable enemy AI kinds; None is 0 and Bomber, the last, is 12.
 */
using System;

[Serializable]
public enum EnemyAIType
{
	None,
	Fixed,
	FixedSame,
	Patrol,
	Trace,
	Smart,
	OneWay,
	OneWayStop,
	PatrolAttack,
	BatNormal,
	BatNormalOne,
	BatNormalMany,
	Bomber
}
