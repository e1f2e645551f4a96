/*
 * Declares the contracts objects use with each other: a base state with HP, level, tags and floor,
 * buff modifiers, hit trigger data carrying damage percentages and target tags, search conditions
 * and their results, and start and target data for movement. An observer pair, IGObservable and
 * IGObserver, lets providers push direction, sector ID, search target and angle updates to
 * subscribers, and several interfaces only expose such a provider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public interface IGAreaAttackInfo
{
	int AreaSize
	{
		get;
	}
}
/// <summary>
/// Owner, HP, MaxHP, Level, Damage, CurrentFloor and MSObjectType can be set through this
/// interface; every other member is read-only.
/// </summary>
public interface IGBaseicState
{
	MSGameObject Owner
	{
		get;
		set;
	}

	EObjectTags ObjectTag
	{
		get;
	}

	GameObject ComponentsObject
	{
		get;
	}

	int HP
	{
		get;
		set;
	}

	int MaxHP
	{
		get;
		set;
	}

	int Level
	{
		get;
		set;
	}

	int Damage
	{
		get;
		set;
	}
    int Defence
    {
        get;
    }

    bool EnableHit
    {
        get;
    }
    int Cost
    {
        get;
    }

	int CurSectorID
	{
		get;
	}

	float MoveSpeed
	{
		get;
	}

	int CurrentFloor
	{
		get;
		set;
	}

	int MSObjectType
	{
		get;
		set;
	}
}
/// <summary>
/// The class constraint limits T to reference types.
/// </summary>
public interface IGBehaviourArchive
{
	IList Behaviours
	{
		get;
	}

	T GetComponentInBehaviourArchive<T>() where T : class;
}
/// <summary>
/// HpUp is write-only; all other members can be both read and written.
/// </summary>
public interface IGBuff
{
	int PowerUp
	{
		get;
		set;
	}

	float PowerNumUp
	{
		get;
		set;
	}

	float CriticalUp
	{
		get;
		set;
	}

	int DefenceUp
	{
		get;
		set;
	}

	int HpUp
	{
		set;
	}

	int DefenceBuff
	{
		get;
		set;
    }
    bool Immune
    {
        get;
        set;
    }
    float AliveModePowerUp
    {
        get;
        set;
    }
}
public interface IGComponentsObject
{
	GameObject ComponentsObject
	{
		get;
	}
}
public interface IGDircetionMoveInfo : IGSetPositionInfo
{
	float Speed
	{
		get;
	}

	Quaternion StartRotation
	{
		get;
	}
}
public interface IGDirectionChangeProvider
{
	IGObservable<MSDirection> DirectionProvider
	{
		get;
	}
}
public interface IGInvincible
{
	bool IsInvincible
	{
		get;
	}
}
/// <summary>
/// Adds only KeepAttackTime to the full hit trigger data it inherits.
/// </summary>
public interface IGKeepAttack : IGObjectHitTriggerInfo
{
	float KeepAttackTime
	{
		get;
	}
}
/// <summary>
/// TargetTags and SourceTargetTags are EObjectTags flag sets, so several object kinds combine into
/// one value with |.
/// </summary>
public interface IGObjectHitTriggerInfo
{
	IGBaseicState SourceObject
	{
		get;
	}

	EWeaponAttackTypes AttackType
	{
		get;
	}

	string WeaponDieSkeleton
	{
		get;
	}

	string WeaponDieAni
	{
		get;
	}

	string WeaponDieEffect
	{
		get;
	}

	int Damage
	{
		get;
	}

	int MinDamagePercent
	{
		get;
	}

	int MaxDamagePercent
	{
		get;
	}

	float CriticalDamagePercent
	{
		get;
	}

	int DebuffPercent
	{
		get;
	}

	int KeepAttackDamage
	{
		get;
	}

	EObjectTags TargetTags
	{
		get;
	}

	int CurrentFloor
	{
		get;
	}

	int DebuffStatus
	{
		get;
	}

	int MSObjectType
	{
		get;
	}

	int AttackerLevel
	{
		get;
	}

	float FireRate
	{
		get;
	}

	int WeaponDamageCorrect
	{
		get;
	}

	int SkillPower
	{
		get;
	}
    int ReducePercent
    {
        get;
    }
    int Critical
    {
        get;
    }
	EObjectTags SourceTargetTags
	{
		get;
	}
}
public interface IGObjectTriggerInfo
{
	EObjectTags TargetTags
	{
		get;
	}
}
/// <summary>
/// Subscribe returns an IDisposable, which is the subscriber's handle on its subscription.
/// </summary>
public interface IGObservable<T>
{
	IDisposable Subscribe(IGObserver<T> observer);
}
/// <summary>
/// Same three-callback shape as .NET's IObserver&lt;T&gt;, with OnNext named OnUpdateObserverState.
/// </summary>
public interface IGObserver<T>
{
	void OnUpdateObserverState(T observerData);

	void OnError(Exception error);

	void OnCompleted();
}
public interface IGRootGameObject
{
	GameObject RootGameObject
	{
		get;
	}
}
public interface IGSearchCondition
{
	/// <summary>
	/// onlyCheck defaults to false, so callers passing only the GameObject get the non-check form.
	/// </summary>
	IGSearchObject Catch(GameObject targetObject, bool onlyCheck = false);
}
public interface IGSearchObject
{
	Transform MainTransform
	{
		get;
	}

	int Sector
	{
		get;
	}

	bool IgnoreSearch
	{
		get;
	}

	Transform SearchTransform
	{
		get;
	}

	IGBaseicState State
	{
		get;
	}
}
/// <summary>
/// Extends the search result with a second search transform.
/// </summary>
public interface IGSearchObject2 : IGSearchObject
{
	Transform SearchTransform2
	{
		get;
	}
}
public interface IGSearchTargetObjectObservable
{
	IGObservable<SearchTargetParam> SearchTargetProvider
	{
		get;
	}
}
public interface IGSectorIDProvider
{
	IGObservable<int> SectorIDProvider
	{
		get;
	}
}
public interface IGSetPositionInfo
{
	Vector3 StartPosition
	{
		get;
	}

	Transform StartTrans
	{
		get;
	}
}

public interface IGTargetAngleObservable
{
	IGObservable<float> AngleProvider
	{
		get;
	}
}
public interface IGTargetInfo
{
	Transform TargetTrans
	{
		get;
	}

	Vector3 TargetPosition
	{
		get;
	}
}
/// <summary>
/// Declares Speed and StartRotation like IGDircetionMoveInfo, so one class implementing both can
/// satisfy each pair with a single property.
/// </summary>
public interface IGTargetMoveInfo : IGSetPositionInfo, IGTargetInfo
{
	float Speed
	{
		get;
	}

	Quaternion StartRotation
	{
		get;
	}
}
