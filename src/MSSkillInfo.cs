/*
 * Holds one skill's definition: index, attack type and max level, damage and power numbers, fire
 * count, speed, radius and angle, sustained-attack timing, cooldowns, six boolean flags (IsMove,
 * IsTurn, IsJump, IsAttack, IsSkill, IsPlace), effect, bullet and prefab names, animation
 * settings, voice and sound names, descriptive texts, icon and weapon-death art names. Every value
 * except Melee is a private SerializeField behind a plain pass-through property. Unity's
 * serializer reads and writes those, and the properties do no checking. m_Melle is private without
 * SerializeField, so serialization leaves it out. On a freshly deserialized instance it stays 0
 * until code sets Melee. ShallowCopy clones an instance field by field.
 */
using System;
using UnityEngine;

[Serializable]
public class MSSkillInfo
{
	[SerializeField]
	private int m_SkillIndex;
	[SerializeField]
	private string m_Name;
	/// <summary>
	/// Stored as a plain int, not an enum, so this class puts no limit on its range.
	/// </summary>
	[SerializeField]
	private int m_AttackType;
	[SerializeField]
	private int m_MaxLevel;
	[SerializeField]
	private string m_FireEffectName;
	[SerializeField]
	private string m_CenterEffectName;
	[SerializeField]
	private float m_FireDelayTime;
	[SerializeField]
	private string m_HitEffectName;
	[SerializeField]
	private string m_BulletName;
	[SerializeField]
	private string m_PrefabName;
	[SerializeField]
	private string m_SkillAniName;
	[SerializeField]
	private bool m_SkillAniLoop;
	[SerializeField]
	private float m_SkillAniTime;
	/// <summary>
	/// PowerPercent and PowerAdd are stored independently. This class applies no formula combining
	/// them with damage.
	/// </summary>
	[SerializeField]
	private int m_PowerPercent;
	[SerializeField]
	private int m_PowerAdd;
	/// <summary>
	/// Kept as text, not as a number, so any caller using it as a level has to parse it.
	/// </summary>
	[SerializeField]
	private string m_JumpLevel;
	[SerializeField]
	private int m_HP;
	/// <summary>
	/// Min and max damage are not checked against each other. MinDamage 50 with MaxDamage 30 is
	/// stored exactly as given.
	/// </summary>
	[SerializeField]
	private int m_MinDamage;
	[SerializeField]
	private int m_MaxDamage;
	[SerializeField]
	private int m_FireCount;
	[SerializeField]
	private float m_Speed;
	[SerializeField]
	private int m_FireRateDown;
	[SerializeField]
	private int m_DamageRadius;
	[SerializeField]
	private float m_Angle;
	[SerializeField]
	private float m_KeepAttackTime;
	[SerializeField]
	private float m_AttackTimeAdd;
	[SerializeField]
	private int m_KeepAttackDamage;
	[SerializeField]
	private int m_DebuffPercent;
	/// <summary>
	/// The cooldown and its increment are separate fields. This class never adds them together.
	/// </summary>
	[SerializeField]
	private float m_CoolTime;
	[SerializeField]
	private float m_CoolAdd;
	[SerializeField]
	private float m_AttStopTime;
	/// <summary>
	/// The six bool fields that follow are serialized flags with no dependency between them.
	/// Setting one does not change any other.
	/// </summary>
	[SerializeField]
	private bool m_IsMove;
	[SerializeField]
	private bool m_IsTurn;
	[SerializeField]
	private bool m_IsJump;
	[SerializeField]
	private bool m_IsAttack;
	[SerializeField]
	private bool m_IsSkill;
	[SerializeField]
	private bool m_IsPlace;
	/// <summary>
	/// These two directing effects are ints, whereas the other effects in this class are referenced
	/// by string name.
	/// </summary>
	[SerializeField]
	private int m_FireDirectingEffect;
	[SerializeField]
	private int m_DirectingEffect;
	[SerializeField]
	private float m_VoiceDelayTime;
	[SerializeField]
	private string m_SkillVoice;
	/// <summary>
	/// Three separate fire sound slots. Each may be empty or null independently; nothing here picks
	/// between them.
	/// </summary>
	[SerializeField]
	private string m_FireSound1;
	[SerializeField]
	private string m_FireSound2;
	[SerializeField]
	private string m_FireSound3;
	[SerializeField]
	private string m_HitSound;
	[SerializeField]
	private string m_SkillComment;
	[SerializeField]
	private string m_InGameSkillComment;
	/// <summary>
	/// Int field despite the name; no bool conversion happens here.
	/// </summary>
	[SerializeField]
	private int m_IconWhether;
	[SerializeField]
	private string m_FloodCameraEffect;
	[SerializeField]
	private string m_FloodStartEffect;
	[SerializeField]
	private string m_FloodEndEffect;
	[SerializeField]
	private string m_SkillIcon;
	[SerializeField]
	private string m_WeaponDieSkeleton;
	[SerializeField]
	private string m_WeaponDieAni;
	[SerializeField]
	private string m_WeaponDieEffect;

	/// <summary>
	/// No SerializeField and private, so Unity's serializer skips it. Its value survives only
	/// through code assignment and ShallowCopy.
	/// </summary>
	private int m_Melle;

	/// <summary>
	/// Any int is accepted; duplicate indices across skills are not detected here.
	/// </summary>
	public int SkillIndex
	{
		get
		{
			return this.m_SkillIndex;
		}
		set
		{
			this.m_SkillIndex = value;
		}
	}

	public string Name
	{
		get
		{
			return this.m_Name;
		}
		set
		{
			this.m_Name = value;
		}
	}

	public int AttackType
	{
		get
		{
			return this.m_AttackType;
		}
		set
		{
			this.m_AttackType = value;
		}
	}

	public int MaxLevel
	{
		get
		{
			return this.m_MaxLevel;
		}
		set
		{
			this.m_MaxLevel = value;
		}
	}

	public string FireEffectName
	{
		get
		{
			return this.m_FireEffectName;
		}
		set
		{
			this.m_FireEffectName = value;
		}
	}

	public string CenterEffectName
	{
		get
		{
			return this.m_CenterEffectName;
		}
		set
		{
			this.m_CenterEffectName = value;
		}
	}

	public float FireDelayTime
	{
		get
		{
			return this.m_FireDelayTime;
		}
		set
		{
			this.m_FireDelayTime = value;
		}
	}

	public string HitEffectName
	{
		get
		{
			return this.m_HitEffectName;
		}
		set
		{
			this.m_HitEffectName = value;
		}
	}

	public string BulletName
	{
		get
		{
			return this.m_BulletName;
		}
		set
		{
			this.m_BulletName = value;
		}
	}

	public string PrefabName
	{
		get
		{
			return this.m_PrefabName;
		}
		set
		{
			this.m_PrefabName = value;
		}
	}

	public string SkillAniName
	{
		get
		{
			return this.m_SkillAniName;
		}
		set
		{
			this.m_SkillAniName = value;
		}
	}

	/// <summary>
	/// Serialized bool read back as stored; the loop flag is separate from SkillAniTime and does
	/// not affect it.
	/// </summary>
	public bool SkillAniLoop
	{
		get
		{
			return this.m_SkillAniLoop;
		}
		set
		{
			this.m_SkillAniLoop = value;
		}
	}

	public float SkillAniTime
	{
		get
		{
			return this.m_SkillAniTime;
		}
		set
		{
			this.m_SkillAniTime = value;
		}
	}

	public int PowerPercent
	{
		get
		{
			return this.m_PowerPercent;
		}
		set
		{
			this.m_PowerPercent = value;
		}
	}

	public int PowerAdd
	{
		get
		{
			return this.m_PowerAdd;
		}
		set
		{
			this.m_PowerAdd = value;
		}
	}

	public string JumpLevel
	{
		get
		{
			return this.m_JumpLevel;
		}
		set
		{
			this.m_JumpLevel = value;
		}
	}

	public int HP
	{
		get
		{
			return this.m_HP;
		}
		set
		{
			this.m_HP = value;
		}
	}

	/// <summary>
	/// Returns the stored value even if it exceeds MaxDamage.
	/// </summary>
	public int MinDamage
	{
		get
		{
			return this.m_MinDamage;
		}
		set
		{
			this.m_MinDamage = value;
		}
	}

	public int MaxDamage
	{
		get
		{
			return this.m_MaxDamage;
		}
		set
		{
			this.m_MaxDamage = value;
		}
	}

	public int FireCount
	{
		get
		{
			return this.m_FireCount;
		}
		set
		{
			this.m_FireCount = value;
		}
	}

	public float Speed
	{
		get
		{
			return this.m_Speed;
		}
		set
		{
			this.m_Speed = value;
		}
	}

	public int FireRateDown
	{
		get
		{
			return this.m_FireRateDown;
		}
		set
		{
			this.m_FireRateDown = value;
		}
	}

	public int DamageRadius
	{
		get
		{
			return this.m_DamageRadius;
		}
		set
		{
			this.m_DamageRadius = value;
		}
	}

	public float Angle
	{
		get
		{
			return this.m_Angle;
		}
		set
		{
			this.m_Angle = value;
		}
	}

	public float KeepAttackTime
	{
		get
		{
			return this.m_KeepAttackTime;
		}
		set
		{
			this.m_KeepAttackTime = value;
		}
	}

	public float AttackTimeAdd
	{
		get
		{
			return this.m_AttackTimeAdd;
		}
		set
		{
			this.m_AttackTimeAdd = value;
		}
	}

	public int KeepAttackDamage
	{
		get
		{
			return this.m_KeepAttackDamage;
		}
		set
		{
			this.m_KeepAttackDamage = value;
		}
	}

	public int DebuffPercent
	{
		get
		{
			return this.m_DebuffPercent;
		}
		set
		{
			this.m_DebuffPercent = value;
		}
	}

	/// <summary>
	/// Plain float read back as stored; this class does not subtract or enforce CoolAdd.
	/// </summary>
	public float CoolTime
	{
		get
		{
			return this.m_CoolTime;
		}
		set
		{
			this.m_CoolTime = value;
		}
	}

	public float CoolAdd
	{
		get
		{
			return this.m_CoolAdd;
		}
		set
		{
			this.m_CoolAdd = value;
		}
	}

	public float AttStopTime
	{
		get
		{
			return this.m_AttStopTime;
		}
		set
		{
			this.m_AttStopTime = value;
		}
	}

	public bool IsMove
	{
		get
		{
			return this.m_IsMove;
		}
		set
		{
			this.m_IsMove = value;
		}
	}

	public bool IsTurn
	{
		get
		{
			return this.m_IsTurn;
		}
		set
		{
			this.m_IsTurn = value;
		}
	}

	public bool IsJump
	{
		get
		{
			return this.m_IsJump;
		}
		set
		{
			this.m_IsJump = value;
		}
	}

	public bool IsAttack
	{
		get
		{
			return this.m_IsAttack;
		}
		set
		{
			this.m_IsAttack = value;
		}
	}

	public bool IsSkill
	{
		get
		{
			return this.m_IsSkill;
		}
		set
		{
			this.m_IsSkill = value;
		}
	}

	public bool IsPlace
	{
		get
		{
			return this.m_IsPlace;
		}
		set
		{
			this.m_IsPlace = value;
		}
	}

	public int FireDirectingEffect
	{
		get
		{
			return this.m_FireDirectingEffect;
		}
		set
		{
			this.m_FireDirectingEffect = value;
		}
	}

	public int DirectingEffect
	{
		get
		{
			return this.m_DirectingEffect;
		}
		set
		{
			this.m_DirectingEffect = value;
		}
	}

	public float VoiceDelayTime
	{
		get
		{
			return this.m_VoiceDelayTime;
		}
		set
		{
			this.m_VoiceDelayTime = value;
		}
	}

	public string SkillVoice
	{
		get
		{
			return this.m_SkillVoice;
		}
		set
		{
			this.m_SkillVoice = value;
		}
	}

	public string FireSound1
	{
		get
		{
			return this.m_FireSound1;
		}
		set
		{
			this.m_FireSound1 = value;
		}
	}

	public string FireSound2
	{
		get
		{
			return this.m_FireSound2;
		}
		set
		{
			this.m_FireSound2 = value;
		}
	}

	public string FireSound3
	{
		get
		{
			return this.m_FireSound3;
		}
		set
		{
			this.m_FireSound3 = value;
		}
	}

	public string HitSound
	{
		get
		{
			return this.m_HitSound;
		}
		set
		{
			this.m_HitSound = value;
		}
	}

	public string SkillComment
	{
		get
		{
			return this.m_SkillComment;
		}
		set
		{
			this.m_SkillComment = value;
		}
	}

	public string InGameSkillComment
	{
		get
		{
			return this.m_InGameSkillComment;
		}
		set
		{
			this.m_InGameSkillComment = value;
		}
	}

	/// <summary>
	/// Pass-through to an int field, so any integer value can be stored.
	/// </summary>
	public int IconWhether
	{
		get
		{
			return this.m_IconWhether;
		}
		set
		{
			this.m_IconWhether = value;
		}
	}

	public string FloodCameraEffect
	{
		get
		{
			return this.m_FloodCameraEffect;
		}
		set
		{
			this.m_FloodCameraEffect = value;
		}
	}

	public string FloodStartEffect
	{
		get
		{
			return this.m_FloodStartEffect;
		}
		set
		{
			this.m_FloodStartEffect = value;
		}
	}

	public string FloodEndEffect
	{
		get
		{
			return this.m_FloodEndEffect;
		}
		set
		{
			this.m_FloodEndEffect = value;
		}
	}

	public string SkillIcon
	{
		get
		{
			return this.m_SkillIcon;
		}
		set
		{
			this.m_SkillIcon = value;
		}
	}

	public string WeaponDieSkeleton
	{
		get
		{
			return this.m_WeaponDieSkeleton;
		}
		set
		{
			this.m_WeaponDieSkeleton = value;
		}
	}

	public string WeaponDieAni
	{
		get
		{
			return this.m_WeaponDieAni;
		}
		set
		{
			this.m_WeaponDieAni = value;
		}
	}

	public string WeaponDieEffect
	{
		get
		{
			return this.m_WeaponDieEffect;
		}
		set
		{
			this.m_WeaponDieEffect = value;
		}
	}

	/// <summary>
	/// The property name differs in spelling from its field m_Melle. It is the only property in the
	/// class whose value is not serialized.
	/// </summary>
	public int Melee
	{
		get
		{
			return this.m_Melle;
		}
		set
		{
			this.m_Melle = value;
		}
	}

	/// <summary>
	/// Returns MemberwiseClone typed as object, so callers must cast to MSSkillInfo. The
	/// non-serialized m_Melle is copied as well, and string fields in the copy refer to the same
	/// string instances as the original.
	/// </summary>
	public object ShallowCopy()
	{
		return base.MemberwiseClone();
	}
}
