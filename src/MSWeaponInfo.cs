/*
 * Holds one weapon's definition: base, corrected and enchant damage, min and max damage, critical
 * damage, fire rate, ranges, reload, magazine, accuracy, shield HP, armor factor, and art, sound
 * and text names. The damage values and fire rate sit in ObscuredInt or ObscuredFloat fields, kept
 * encoded in memory and decoded by the casts in their getters. Shield HP, armor factor and the
 * rest are plain. Unity's serializer writes only the m_ fields and the two public int fields
 * isPremium and IsCollected. The many auto-properties, such as Grade, AttackType or reloadTime,
 * are skipped and must be set in code. ShallowCopy clones an instance.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

[Serializable]
public class MSWeaponInfo
{
	[SerializeField]
	private int m_weaponIndex;
	[SerializeField]
	private string m_name;
	[SerializeField]
	private string m_animType;
	/// <summary>
	/// Same three weapon-death names as in MSSkillInfo, but stored separately. Changing one class
	/// does not touch the other.
	/// </summary>
	[SerializeField]
	private string m_weaponDieSkeleton;
	[SerializeField]
	private string m_weaponDieAni;
	[SerializeField]
	private string m_weaponDieEffect;
	/// <summary>
	/// Base damage kept encoded. Damage writes it through the implicit int conversion and reads it
	/// back through the cast.
	/// </summary>
	[SerializeField]
	private ObscuredInt m_damage;
	[SerializeField]
	private ObscuredInt m_damageCorrect;
	[SerializeField]
	private ObscuredInt m_enchantAddDamage;
	[SerializeField]
	private ObscuredInt m_enchantStepAddDamage;
	/// <summary>
	/// Floats use ObscuredFloat, decoded by an explicit float cast in CriticalDamage and FireRate.
	/// </summary>
	[SerializeField]
	private ObscuredFloat m_criticalDamage;
	[SerializeField]
	private ObscuredFloat m_fireRate;
	[SerializeField]
	private ObscuredInt m_minDamage;
	[SerializeField]
	private ObscuredInt m_maxDamage;
	[SerializeField]
	private int m_shieldHP;
	[SerializeField]
	private float m_armorFactor;
	[SerializeField]
	private string m_remark;
	/// <summary>
	/// Public fields are serialized directly without a property. Both are ints rather than bools,
	/// so any integer value is kept.
	/// </summary>
	public int isPremium;
	public int IsCollected;

	public int WeaponIndex
	{
		get
		{
			return this.m_weaponIndex;
		}
		set
		{
			this.m_weaponIndex = value;
		}
	}

	public string Remark
	{
		get
		{
			return this.m_remark;
		}
		set
		{
			this.m_remark = value;
		}
	}

	/// <summary>
	/// Auto-property without a serialized backing field; Unity's serializer does not write it, like
	/// every get/set-only property here.
	/// </summary>
	public int Grade
	{
		get;
		set;
	}

	public int SellPrice
	{
		get;
		set;
	}

	public int MaxLevel
	{
		get;
		set;
	}

	public int MaterialExp
	{
		get;
		set;
	}

	public string Name
	{
		get
		{
			return this.m_name;
		}
		set
		{
			this.m_name = value;
		}
	}

	public string GMToolName
	{
		get;
		set;
	}

	public int AttackType
	{
		get;
		set;
	}

	public string WeaponIcon
	{
		get;
		set;
	}

	public string FireEffectName
	{
		get;
		set;
	}

	public string HitEffectName
	{
		get;
		set;
	}

	public string BulletName
	{
		get;
		set;
	}

	public string PrefabName
	{
		get;
		set;
	}

	public int WeaponType
	{
		get;
		set;
	}

	/// <summary>
	/// Setting 120 stores 120 in encoded form, and the getter decodes it back to 120. No bounds are
	/// applied.
	/// </summary>
	public int Damage
	{
		get
		{
			return (int)this.m_damage;
		}
		set
		{
			this.m_damage = value;
		}
	}

	public int DamageCorrect
	{
		get
		{
			return (int)this.m_damageCorrect;
		}
		set
		{
			this.m_damageCorrect = value;
		}
	}

	public int EnchantAddDamage
	{
		get
		{
			return (int)this.m_enchantAddDamage;
		}
		set
		{
			this.m_enchantAddDamage = value;
		}
	}

	public int EnchantStepAddDamage
	{
		get
		{
			return (int)this.m_enchantStepAddDamage;
		}
		set
		{
			this.m_enchantStepAddDamage = value;
		}
	}

	public int DamageRadius
	{
		get;
		set;
	}

	public float AttackRadius
	{
		get;
		set;
	}

	public float BulletSpeed
	{
		get;
		set;
	}

	public float reloadTime
	{
		get;
		set;
	}

	public int Magazine
	{
		get;
		set;
	}

	public int Accuracy
	{
		get;
		set;
	}

	/// <summary>
	/// Min and max damage are independent; nothing here keeps MinDamage at or below MaxDamage.
	/// </summary>
	public int MinDamage
	{
		get
		{
			return (int)this.m_minDamage;
		}
		set
		{
			this.m_minDamage = value;
		}
	}

	public int MaxDamage
	{
		get
		{
			return (int)this.m_maxDamage;
		}
		set
		{
			this.m_maxDamage = value;
		}
	}

	/// <summary>
	/// The explicit cast decodes the stored ObscuredFloat; a value of 1.5 set here reads back as
	/// 1.5.
	/// </summary>
	public float CriticalDamage
	{
		get
		{
			return (float)this.m_criticalDamage;
		}
		set
		{
			this.m_criticalDamage = value;
		}
	}

	public string AnimType
	{
		get
		{
			return this.m_animType;
		}
		set
		{
			this.m_animType = value;
		}
	}

	public string WeaponDieSkeleton
	{
		get
		{
			return this.m_weaponDieSkeleton;
		}
		set
		{
			this.m_weaponDieSkeleton = value;
		}
	}

	public string WeaponDieAni
	{
		get
		{
			return this.m_weaponDieAni;
		}
		set
		{
			this.m_weaponDieAni = value;
		}
	}

	public string WeaponDieEffect
	{
		get
		{
			return this.m_weaponDieEffect;
		}
		set
		{
			this.m_weaponDieEffect = value;
		}
	}

	public string SoundName
	{
		get;
		set;
	}

	public int Displayorder
	{
		get;
		set;
	}

	public int BurstSpeed
	{
		get;
		set;
	}

	public string WeaponComment
	{
		get;
		set;
	}

	/// <summary>
	/// Encoded like CriticalDamage. Zero or negative rates are stored without complaint.
	/// </summary>
	public float FireRate
	{
		get
		{
			return (float)this.m_fireRate;
		}
		set
		{
			this.m_fireRate = value;
		}
	}

	public int Thumbnail
	{
		get;
		set;
	}

	public int ExceptionWeapon
	{
		get;
		set;
	}

	public int FireAngle
	{
		get;
		set;
	}

	public string FirePointName
	{
		get;
		set;
	}

	public int DebuffPercent
	{
		get;
		set;
	}

	public float KeepAttackTime
	{
		get;
		set;
	}

	public int DefaultAngle
	{
		get;
		set;
	}

	public float MinAttackRadius
	{
		get;
		set;
	}

	public int DebuffStatus
	{
		get;
		set;
	}

	public int DamageType
	{
		get;
		set;
	}

	public int MoneyType
	{
		get;
		set;
	}

	/// <summary>
	/// Plain serialized int, not obscured like the damage fields.
	/// </summary>
	public int ShieldHP
	{
		get
		{
			return this.m_shieldHP;
		}
		set
		{
			this.m_shieldHP = value;
		}
	}

	public float ArmorFactor
	{
		get
		{
			return this.m_armorFactor;
		}
		set
		{
			this.m_armorFactor = value;
		}
	}

	/// <summary>
	/// Returns MemberwiseClone typed as object, so callers must cast to MSWeaponInfo. The copy
	/// includes isPremium, IsCollected and every auto-property value, and assigning on the copy
	/// leaves the original unchanged.
	/// </summary>
	public object ShallowCopy()
	{
		return base.MemberwiseClone();
	}
}
