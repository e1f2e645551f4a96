/*
 * Declares small contracts used around object actions: HitParam, a struct pairing a weapon attack
 * kind with damage; interfaces for animation names, attack line lengths, fly height, target
 * search, sectors, weapon info, input handling and per-frame updates; and enums for instance
 * modes, lift walls, lobby screens and eight directions.
 */
using System;
using UnityEngine;

/// <summary>
/// A struct, so assigning or passing a HitParam copies both fields.
/// </summary>
public struct HitParam
{
	public EWeaponAttackTypes Type;

	public int Damage;
}

public enum IgnoreCameraBlockType
{
	AllIgnore,
	OnlyEnter
}
public interface IActionAnimationInfo
{
	string StandAniName
	{
		get;
	}

	string RepeatAniName
	{
		get;
	}

	string RescuedAniName
	{
		get;
	}

	int RescuedAniCount
	{
		get;
	}
}
public interface IAttackLineInfo
{
	float VerticalAttakLineLength
	{
		get;
		set;
	}

	float HorizontalAttakLineLength
	{
		get;
		set;
	}
}
/// <summary>
/// Receives the Collider involved in the attack; the parameter name stands as written.
/// </summary>
public interface IAttackable
{
	void OnAttack(Collider bullect);
}
public interface IComponentLock
{
	MonoBehaviour LockTrigger
	{
		get;
		set;
	}
}
public interface IFlyHeight
{
	int Height
	{
		get;
	}

	bool UpdateParent
	{
		get;
	}
}
public interface IReadyAnimation
{
	string AniName
	{
		get;
	}

	bool IsLoop
	{
		get;
	}
}
/// <summary>
/// The position is passed by ref so an implementation can write a point into the caller's variable;
/// the bool is the call's result.
/// </summary>
public interface ISearcher
{
	bool SearchTargetPosition(ref Vector3 searched);

	bool ExistTarget
	{
		get;
	}
}
public interface ISector
{
	int ID
	{
		get;
		set;
	}
}
public interface IStateEffect
{
	string EffectName1
	{
		get;
	}
}
/// <summary>
/// Press and release calls pair up for main fire, sub fire and the left and right moves; the move,
/// sit and up calls take a JoyStickParam, while release and return calls take nothing.
/// </summary>
public interface IUIInputController
{
	void OnSemiAuto();

	void OnMoveLeft(JoyStickParam param);

	void OnReleaseMoveLeft();

	void OnMoveRight(JoyStickParam param);

	void OnReleaseMoveRight();

	void OnMoveStop();

	void OnSitDown(JoyStickParam param);

	void OnMoveUp(JoyStickParam param);

	void OnJump();

	void OnReturnFromSit();

	void OnReturnFromUp();

	void OnPress_MainWeaponFire();

	void OnRelease_MainWeaponFire();

	void OnPress_SubWeaponFire();

	void OnRelease_SubWeaponFire();

	bool CanHoldJump();

	void OnRelease_Jump();
}
/// <summary>
/// The elapsed time arrives as a parameter rather than being read inside each implementation.
/// </summary>
public interface IUpdateFrame
{
	void UpdateFrame(float deltaTime);
}
public interface IWeaponInfo
{
	string WeaponName
	{
		get;
	}

	float MeleeAttackRange
	{
		get;
	}
}
public enum InstanceTypeMode
{
	None,
	DailyMode,
	InstanceMode,
	ArenaMode
}
public enum JongSungFlags
{
	EUN_NUN,
	E_GA,
	UL_RUL,
	A_YA,
	URO_RO
}
public enum LiftBlockWall
{
	Left,
	Right,
	Both
}
public enum LobbyStateStyle
{
	None,
	Intro,
	Main,
	CharInfo,
	Enchant,
	Slug,
	SlugTeam,
	SlugLevelup,
	SlugEnchant,
	SlugCompose,
	SlugCraft,
	Shop,
	WorldMapStage,
	MapStage,
	StageInfo,
	Quest,
	Collections,
	BossModeBattleList,
	Social,
	ChattingWindow,
	PVP,
	PVPReady,
	PVPStart,
	BOSS,
	BOSSReady,
	BOSSStart,
	Gacha,
	Exit,
	InvenCharacterSelect,
	TeamSlugInfo,
	SlugSetEffect,
	WeaponEquipCompose,
	Help,
	DailyMission,
	VipShop,
	Last,
	BagProp,
	BagHero,
	BagEquip,
	BagSlug,
	HeroSlugInfo,
	BattleTeamEdit,
	BattleTeam,
	ShopEntrance,
	ShopCommon,
	ShopSlug,
	ShopEquipment,
	ShopHonour,
	BagDecompose,
	Lottery,
	Task,
	FriendList,
	EquipMaster,
	Recharge,
	VIP,
	ChallengePanel,
	Arena,
	HandBook,
	TrialSystem,
	RankingList
}
/// <summary>
/// After None (0), each of the eight directions is a distinct power of two, from Left 1 to
/// RightDown 128.
/// </summary>
public enum MSDirection
{
	None,
	Left,
	Right = 2,
	Up = 4,
	Down = 8,
	LeftUp = 16,
	RightUp = 32,
	LeftDown = 64,
	RightDown = 128
}
