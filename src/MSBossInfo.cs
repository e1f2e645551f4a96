/*
 * Holds one boss's tuning values: current and maximum life, five numbered attack patterns (each
 * with chance, radius, power, push distance, bullet speed and delay), a close attack, a range
 * attack, and display data such as icon and thumbnail. Life, max life and every power value live
 * in ObscuredInt fields, so they are kept encoded in memory and decoded by the int casts in their
 * getters. All other stats are plain values. Only the fields marked SerializeField go through
 * Unity's serializer. The auto-properties (Name, Cost, MoveSpeed, the pattern chances and the
 * rest) are skipped, so code must fill them after any deserialization. ShallowCopy clones an
 * instance field by field.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

[Serializable]
public class MSBossInfo
{
	/// <summary>
	/// Current life, read back through Life. A stored 150 reads as 150, but in memory it is held in
	/// encoded form rather than as the raw integer.
	/// </summary>
	[SerializeField]
	private ObscuredInt m_life;
	[SerializeField]
	private ObscuredInt m_maxLife;
	[SerializeField]
	private ObscuredInt m_pattern1_Power;
	[SerializeField]
	private ObscuredInt m_pattern2_Power;
	[SerializeField]
	private ObscuredInt m_pattern3_Power;
	[SerializeField]
	private ObscuredInt m_pattern4_Power;
	[SerializeField]
	private ObscuredInt m_pattern5_Power;
	[SerializeField]
	private ObscuredInt m_closeAttack_Power;
	[SerializeField]
	private ObscuredInt m_rangeAttack_Power;
	/// <summary>
	/// Plain int with no encoding, unlike the life and power fields above. It is serialized and
	/// exposed through the lowercase thumbnail property.
	/// </summary>
	[SerializeField]
	private int m_thumbnail;
	[SerializeField]
	private int m_antiType;
	[SerializeField]
	private string m_icon;
	[SerializeField]
	private int m_hpNum;

	/// <summary>
	/// Auto-property without a SerializeField backing field, so Unity's serializer ignores it. The
	/// same is true of every get/set-only property in this class.
	/// </summary>
	public int Index
	{
		get;
		set;
	}

	public string Name
	{
		get;
		set;
	}

	public int Cost
	{
		get;
		set;
	}

	/// <summary>
	/// The setter encodes through the implicit int-to-ObscuredInt conversion, and the getter
	/// decodes with the cast. Nothing clamps it against MaxLife, so setting 600 while MaxLife is
	/// 500 keeps 600.
	/// </summary>
	public int Life
	{
		get
		{
			return (int)this.m_life;
		}
		set
		{
			this.m_life = value;
		}
	}

	public int MaxLife
	{
		get
		{
			return (int)this.m_maxLife;
		}
		set
		{
			this.m_maxLife = value;
		}
	}

	public bool IgnoreSearch
	{
		get;
		set;
	}

	public bool IgnoreTarget
	{
		get;
		set;
	}

	public float InvincibleTime
	{
		get;
		set;
	}

	public float MoveSpeed
	{
		get;
		set;
	}

	public int Pattern1_Chance
	{
		get;
		set;
	}

	public int Pattern1_Radius
	{
		get;
		set;
	}

	/// <summary>
	/// Unlike Pattern1_Chance and Pattern1_Radius beside it, this power value goes through an
	/// obscured serialized field. The same split applies to patterns 2 to 5 and to the close and
	/// range attacks.
	/// </summary>
	public int Pattern1_Power
	{
		get
		{
			return (int)this.m_pattern1_Power;
		}
		set
		{
			this.m_pattern1_Power = value;
		}
	}

	public int Pattern1_Push_Distance
	{
		get;
		set;
	}

	public int Pattern1_BulletSpeed
	{
		get;
		set;
	}

	public float Pattern1_DelayTime
	{
		get;
		set;
	}

	public int Pattern2_Chance
	{
		get;
		set;
	}

	public int Pattern2_Radius
	{
		get;
		set;
	}

	public int Pattern2_Power
	{
		get
		{
			return (int)this.m_pattern2_Power;
		}
		set
		{
			this.m_pattern2_Power = value;
		}
	}

	public int Pattern2_Push_Distance
	{
		get;
		set;
	}

	public int Pattern2_BulletSpeed
	{
		get;
		set;
	}

	public float Pattern2_DelayTime
	{
		get;
		set;
	}

	public int Pattern3_Chance
	{
		get;
		set;
	}

	public int Pattern3_Radius
	{
		get;
		set;
	}

	public int Pattern3_Power
	{
		get
		{
			return (int)this.m_pattern3_Power;
		}
		set
		{
			this.m_pattern3_Power = value;
		}
	}

	public int Pattern3_Push_Distance
	{
		get;
		set;
	}

	public int Pattern3_BulletSpeed
	{
		get;
		set;
	}

	public float Pattern3_DelayTime
	{
		get;
		set;
	}

	public int Pattern4_Chance
	{
		get;
		set;
	}

	public int Pattern4_Radius
	{
		get;
		set;
	}

	public int Pattern4_Power
	{
		get
		{
			return (int)this.m_pattern4_Power;
		}
		set
		{
			this.m_pattern4_Power = value;
		}
	}

	public int Pattern4_Push_Distance
	{
		get;
		set;
	}

	public int Pattern4_BulletSpeed
	{
		get;
		set;
	}

	public float Pattern4_DelayTime
	{
		get;
		set;
	}

	public int Pattern5_Chance
	{
		get;
		set;
	}

	public int Pattern5_Radius
	{
		get;
		set;
	}

	public int Pattern5_Power
	{
		get
		{
			return (int)this.m_pattern5_Power;
		}
		set
		{
			this.m_pattern5_Power = value;
		}
	}

	public int Pattern5_Push_Distance
	{
		get;
		set;
	}

	public int Pattern5_BulletSpeed
	{
		get;
		set;
	}

	public float Pattern5_DelayTime
	{
		get;
		set;
	}

	public int CloseAttack_Radius
	{
		get;
		set;
	}

	public int CloseAttack_Power
	{
		get
		{
			return (int)this.m_closeAttack_Power;
		}
		set
		{
			this.m_closeAttack_Power = value;
		}
	}

	public int CloseAttack_Push_Distance
	{
		get;
		set;
	}

	public float CloseAttack_DelayTime
	{
		get;
		set;
	}

	public int RangeAttack_Radius
	{
		get;
		set;
	}

	public int RangeAttack_Power
	{
		get
		{
			return (int)this.m_rangeAttack_Power;
		}
		set
		{
			this.m_rangeAttack_Power = value;
		}
	}

	public float RangeAttack_DelayTime
	{
		get;
		set;
	}

	public int BossType
	{
		get;
		set;
	}

	public string SkeletonData
	{
		get;
		set;
	}

	/// <summary>
	/// Direct pass-through to the serialized m_thumbnail, with no conversion or range check.
	/// </summary>
	public int thumbnail
	{
		get
		{
			return this.m_thumbnail;
		}
		set
		{
			this.m_thumbnail = value;
		}
	}

	public int antiType
	{
		get
		{
			return this.m_antiType;
		}
		set
		{
			this.m_antiType = value;
		}
	}

	public string Icon
	{
		get
		{
			return this.m_icon;
		}
		set
		{
			this.m_icon = value;
		}
	}

	public int HpNum
	{
		get
		{
			return this.m_hpNum;
		}
		set
		{
			this.m_hpNum = value;
		}
	}

	/// <summary>
	/// Returns MemberwiseClone typed as object, so callers must cast back to MSBossInfo. Every
	/// field, including auto-property backing fields, is copied value by value. String fields in
	/// the copy refer to the same string instances, and assigning a property on the copy changes
	/// only the copy.
	/// </summary>
	public object ShallowCopy()
	{
		return base.MemberwiseClone();
	}
}
