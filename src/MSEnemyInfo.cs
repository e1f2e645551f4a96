/*
 * Holds one enemy's settings as a plain Unity-serializable record: identity, combat stats, AI and
 * movement tuning, animation names, collider shape and death presentation. Nearly every property
 * reads and writes a private [SerializeField] backing field directly, so the values survive Unity
 * serialization and show in the Inspector. Life, MaxLife and AttackPower work differently. Each of
 * their setters writes both a plain int and an Anti-Cheat ObscuredInt, and each getter reads the
 * ObscuredInt, which keeps its value encrypted in memory and converts implicitly to and from int.
 * The class has no methods, and no setter checks ranges.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Lets Unity serialize instances wherever this class is a field of a serialized object, which is
/// how the private [SerializeField] members below get stored.
/// </summary>
[Serializable]
public class MSEnemyInfo
{
	[SerializeField]
	private int m_id;
	public int Id
	{
		get { return this.m_id; }
		set { this.m_id = value; }
	}

	[SerializeField]
	private string m_name;
	public string Name
	{
		get { return this.m_name; }
		set { this.m_name = value; }
	}

	[SerializeField]
	private int m_cost;
	public int Cost
	{
		get { return this.m_cost; }
		set { this.m_cost = value; }
	}

	/// <summary>
	/// Not marked for serialization; the serialized copy of the life value is m_olife.
	/// </summary>
	private int m_life;
	[SerializeField]
	private ObscuredInt m_olife;
	/// <summary>
	/// Reads only the ObscuredInt copy. The setter writes both copies, so Life = 120 leaves m_life
	/// at 120 and m_olife yielding 120 when converted back to int.
	/// </summary>
	public int Life
	{
		get
		{
			return this.m_olife;
		}
		set
		{
			this.m_life = value;
			this.m_olife = value;
		}
	}
	/// <summary>
	/// Here the serialization mark is on the plain int, not on the ObscuredInt, which is the
	/// reverse of the Life pair.
	/// </summary>
	[SerializeField]
	private int m_maxLife;
	private ObscuredInt m_omaxLife;

	/// <summary>
	/// The getter returns m_omaxLife, so callers see a value only once it has passed through this
	/// setter; Unity restores serialized fields directly and does not run property setters.
	/// </summary>
	public int MaxLife
	{
		get
		{
			return this.m_omaxLife;
		}
		set
		{
			this.m_maxLife = value;
			this.m_omaxLife = value;
		}
	}

	[SerializeField]
	private float m_moveSpeed;
	public float MoveSpeed
	{
		get { return this.m_moveSpeed; }
		set { this.m_moveSpeed = value; }
	}

	[SerializeField]
	private EnemyAIType m_aIType;
	public EnemyAIType AIType
	{
		get { return this.m_aIType; }
		set { this.m_aIType = value; }
	}

	[SerializeField]
	private MSDirection m_startDirection;
	public MSDirection StartDirection
	{
		get { return this.m_startDirection; }
		set { this.m_startDirection = value; }
	}

	[SerializeField]
	private float m_initialMove;
	public float InitialMove
	{
		get { return this.m_initialMove; }
		set { this.m_initialMove = value; }
	}

	[SerializeField]
	private float m_initialJump;
	public float InitialJump
	{
		get { return this.m_initialJump; }
		set { this.m_initialJump = value; }
	}

	[SerializeField]
	private float m_patrolRadius;
	public float PatrolRadius
	{
		get { return this.m_patrolRadius; }
		set { this.m_patrolRadius = value; }
	}

	[SerializeField]
	private float m_alertRadius;
	public float AlertRadius
	{
		get { return this.m_alertRadius; }
		set { this.m_alertRadius = value; }
	}

	[SerializeField]
	private AttackType m_attackType;
	public AttackType AttackType
	{
		get { return this.m_attackType; }
		set { this.m_attackType = value; }
	}

	[SerializeField]
	private int m_weaponIndex;
	public int WeaponIndex
	{
		get { return this.m_weaponIndex; }
		set { this.m_weaponIndex = value; }
	}

	[SerializeField]
	private string m_weaponName;
	public string WeaponName
	{
		get { return this.m_weaponName; }
		set { this.m_weaponName = value; }
	}

	[SerializeField]
	private int m_skillID;
	public int SkillID
	{
		get { return this.m_skillID; }
		set { this.m_skillID = value; }
	}

	[SerializeField]
	private float m_attackRadius;
	public float AttackRadius
	{
		get { return this.m_attackRadius; }
		set { this.m_attackRadius = value; }
	}

	/// <summary>
	/// Same split as MaxLife: the plain int is serialized, and the getter reads the ObscuredInt.
	/// </summary>
	[SerializeField]
	private int m_attackPower;
	private ObscuredInt m_oattackPower;
	/// <summary>
	/// Setting AttackPower = 35 stores 35 in m_attackPower and in the encrypted m_oattackPower;
	/// reads come back through the ObscuredInt's implicit int conversion.
	/// </summary>
	public int AttackPower
	{
		get
		{
			return this.m_oattackPower;
		}
		set
		{
			this.m_attackPower = value;
			this.m_oattackPower = value;
		}
	}

	[SerializeField]
	private int m_reducePercent;
	public int ReducePercent
	{
		get { return this.m_reducePercent; }
		set { this.m_reducePercent = value; }
	}

	/// <summary>
	/// Unity keys serialized data by field name, so this field keeps its own spelling, separate
	/// from the CriticalChance property; renaming it would drop values already stored under the old
	/// name.
	/// </summary>
	[SerializeField]
	private int m_criticalChancet;
	public int CriticalChance
	{
		get { return this.m_criticalChancet; }
		set { this.m_criticalChancet = value; }
	}

	[SerializeField]
	private bool m_ignoreSearch;
	public bool IgnoreSearch
	{
		get { return this.m_ignoreSearch; }
		set { this.m_ignoreSearch = value; }
	}

	[SerializeField]
	private bool m_ignoreTarget;
	public bool IgnoreTarget
	{
		get { return this.m_ignoreTarget; }
		set { this.m_ignoreTarget = value; }
	}

	[SerializeField]
	private bool m_ignoreMelee;
	public bool IgnoreMelee
	{
		get { return this.m_ignoreMelee; }
		set { this.m_ignoreMelee = value; }
	}

	[SerializeField]
	private float m_invincibleTime;
	public float InvincibleTime
	{
		get { return this.m_invincibleTime; }
		set { this.m_invincibleTime = value; }
	}

	[SerializeField]
	private float m_retreatRate;
	public float RetreatRate
	{
		get { return this.m_retreatRate; }
		set { this.m_retreatRate = value; }
	}

	[SerializeField]
	private float m_escapeRate;
	public float EscapeRate
	{
		get { return this.m_escapeRate; }
		set { this.m_escapeRate = value; }
	}

	[SerializeField]
	private string m_readyAniName;
	public string ReadyAniName
	{
		get { return this.m_readyAniName; }
		set { this.m_readyAniName = value; }
	}

	[SerializeField]
	private bool m_isReadyAnimLoop;
	public bool IsReadyAnimLoop
	{
		get { return this.m_isReadyAnimLoop; }
		set { this.m_isReadyAnimLoop = value; }
	}

	[SerializeField]
	private string m_idleAniName;
	public string IdleAniName
	{
		get { return this.m_idleAniName; }
		set { this.m_idleAniName = value; }
	}

	[SerializeField]
	private ZombiesAppearType m_zombiesAppearType;
	public ZombiesAppearType ZombiesAppearType
	{
		get { return this.m_zombiesAppearType; }
		set { this.m_zombiesAppearType = value; }
	}

	[SerializeField]
	private int m_zombieIndex;
	public int ZombieIndex
	{
		get { return this.m_zombieIndex; }
		set { this.m_zombieIndex = value; }
	}

	[SerializeField]
	private string m_basePrefabName;
	public string BasePrefabName
	{
		get { return this.m_basePrefabName; }
		set { this.m_basePrefabName = value; }
	}

	[SerializeField]
	private string m_skeletonAnimationPath;
	public string SkeletonAnimationPath
	{
		get { return this.m_skeletonAnimationPath; }
		set { this.m_skeletonAnimationPath = value; }
	}

	/// <summary>
	/// Stored as text rather than a Unity vector, so turning it into a position is left to whoever
	/// reads it.
	/// </summary>
	[SerializeField]
	private string m_colliderCenter;
	public string ColliderCenter
	{
		get { return this.m_colliderCenter; }
		set { this.m_colliderCenter = value; }
	}

	[SerializeField]
	private float m_colliderRadius;
	public float ColliderRadius
	{
		get { return this.m_colliderRadius; }
		set { this.m_colliderRadius = value; }
	}

	[SerializeField]
	private float m_colliderHeight;
	public float ColliderHeight
	{
		get { return this.m_colliderHeight; }
		set { this.m_colliderHeight = value; }
	}

	[SerializeField]
	private int m_colliderDirection;
	public int ColliderDirection
	{
		get { return this.m_colliderDirection; }
		set { this.m_colliderDirection = value; }
	}

	//关卡评价系数
	[SerializeField]
	private int m_score;
	public int Score
	{
		get { return this.m_score; }
		set { this.m_score = value; }
	}

	//定位类型（1-boss 2-精英）
	[SerializeField]
	private int m_bossType;
	/// <summary>
	/// A plain int with no check, so values other than the two listed above are stored as given.
	/// </summary>
	public int BossType
	{
		get { return this.m_bossType; }
		set { this.m_bossType = value; }
	}

	//地层
	[SerializeField]
	private string m_stratum;
	public string Stratum
	{
		get { return this.m_stratum; }
		set { this.m_stratum = value; }
	}

	//怪物等级1-3
	[SerializeField]
	private int m_level;
	/// <summary>
	/// Nothing here clamps to the 1 to 3 range given above; any int is kept.
	/// </summary>
	public int Level
	{
		get { return this.m_level; }
		set { this.m_level = value; }
	}

	//掉落包id
	[SerializeField]
	private int m_dropId;
	public int DropId
	{
		get { return this.m_dropId; }
		set { this.m_dropId = value; }
	}

	//高度
	[SerializeField]
	private int m_height;
	/// <summary>
	/// Whole-number height, unlike the float collider sizes above.
	/// </summary>
	public int Height
	{
		get { return this.m_height; }
		set { this.m_height = value; }
	}

	//行动阻挡
	[SerializeField]
	private bool m_stopCollider;
	/// <summary>
	/// Reads and writes m_stopCollider; serialized data is keyed by that field name, not by this
	/// property name.
	/// </summary>
	public bool MoveBolck
	{
		get { return this.m_stopCollider; }
		set { this.m_stopCollider = value; }
	}

	//死亡阻挡
	[SerializeField]
	private bool m_DeadStopCollider;
	/// <summary>
	/// Backed by m_DeadStopCollider, separate from the flag behind MoveBolck, so the two can
	/// differ.
	/// </summary>
	public bool DeadBolck
	{
		get { return this.m_DeadStopCollider; }
		set { this.m_DeadStopCollider = value; }
	}

	//死亡骨骼
	[SerializeField]
	private string m_DieSkeleton;
	public string DieSkeleton
	{
		get { return this.m_DieSkeleton; }
		set { this.m_DieSkeleton = value; }
	}

	//死亡动画
	[SerializeField]
	private string m_DieAni;
	public string DieAni
	{
		get { return this.m_DieAni; }
		set { this.m_DieAni = value; }
	}

	//死亡特效
	[SerializeField]
	private string m_DieEffect;
	public string DieEffect
	{
		get { return this.m_DieEffect; }
		set { this.m_DieEffect = value; }
	}

	//怪物头像
	[SerializeField]
	private string m_Icon;
	public string Icon
	{
		get { return this.m_Icon; }
		set { this.m_Icon = value; }
	}

	[SerializeField]
	private string m_Name1;
	public string Name1
	{
		get { return this.m_Name1; }
		set { this.m_Name1 = value; }
	}

	//血条数量
	[SerializeField]
	private int m_HpNum;
	/// <summary>
	/// Plain int with no lower bound enforced; zero or negative counts are stored as given.
	/// </summary>
	public int HpNum
	{
		get { return this.m_HpNum; }
		set { this.m_HpNum = value; }
	}
}
