/*
 * Describes one assistant unit as game data: identity and text, combat stats, movement, collider
 * shape, animation and death assets, skin paths and a spawn position. It extends ResUnit and
 * overrides SeekRange, SkeletonAnimationPath, ColliderRadius, IgnoreSectorBlock and IdleName, so
 * code holding a ResUnit reads these values through the base type. The Skills setter keeps a
 * parsed int array in step with the raw pipe-separated string. InitAttrData copies the base stats
 * into a ResAttrData and adds it to AttrDataTable.monsterDatas under this ID. ResMonster adds its
 * entries to the same table.
 */
using System;
using UnityEngine;

[Serializable]
public class ResAssistant : ResUnit
{
	[SerializeField]
	private int id;
	public int ID
	{
		get { return this.id; }
		set { this.id = value; }
	}

	[SerializeField]
	private string name;
	public string Name
	{
		get { return this.name; }
		set { this.name = value; }
	}

	[SerializeField]
	private string enName;
	public string EnName
	{
		get { return this.enName; }
		set { this.enName = value; }
	}

	[SerializeField]
	private string desc;
	public string Desc
	{
		get { return this.desc; }
		set { this.desc = value; }
	}

	[SerializeField]
	private string icon;
	public string Icon
	{
		get { return this.icon; }
		set { this.icon = value; }
	}

	[SerializeField]
	private MonsterType monsterType;
	public MonsterType MonsterType
	{
		get { return this.monsterType; }
		set { this.monsterType = value; }
	}

	[SerializeField]
	private int level;
	public int Level
	{
		get { return this.level; }
		set { this.level = value; }
	}

	[SerializeField]
	private string aiTreeName;
	public string AITreeName
	{
		get { return this.aiTreeName; }
		set { this.aiTreeName = value; }
	}

	[SerializeField]
	private float hp;
	public float HP
	{
		get { return this.hp; }
		set { this.hp = value; }
	}

	[SerializeField]
	private float attackPower;
	public float AttackPower
	{
		get { return this.attackPower; }
		set { this.attackPower = value; }
	}

	[SerializeField]
	private float damageResist;
	public float DamageResist
	{
		get { return this.damageResist; }
		set { this.damageResist = value; }
	}

	[SerializeField]
	private float critical;
	public float Critical
	{
		get { return this.critical; }
		set { this.critical = value; }
	}

	[SerializeField]
	private float moveSpeed;
	public float MoveSpeed
	{
		get { return this.moveSpeed; }
		set { this.moveSpeed = value; }
	}

	[SerializeField]
	private int seekRange;
	/// <summary>
	/// Overrides the ResUnit member, like the four other override properties here, so code working
	/// through a ResUnit reference reads this serialized value.
	/// </summary>
	public override int SeekRange
	{
		get { return this.seekRange; }
		set { this.seekRange = value; }
	}

	[SerializeField]
	private int jumpHeight;
	public int JumpHeight
	{
		get { return this.jumpHeight; }
		set { this.jumpHeight = value; }
	}

	[SerializeField]
	private MSDirection startDirection;
	public MSDirection StartDirection
	{
		get { return this.startDirection; }
		set { this.startDirection = value; }
	}

	[SerializeField]
	private int startHeight;
	public int StartHeight
	{
		get { return this.startHeight; }
		set { this.startHeight = value; }
	}

	[SerializeField]
	private string basePrefabName;
	public string BasePrefabName
	{
		get { return this.basePrefabName; }
		set { this.basePrefabName = value; }
	}

	[SerializeField]
	private string skeletonAnimationPath;
	public override string SkeletonAnimationPath
	{
		get { return this.skeletonAnimationPath; }
		set { this.skeletonAnimationPath = value; }
	}

	[SerializeField]
	private string shopThumbnail;
	public string ShopThumbnail
	{
		get { return this.shopThumbnail; }
		set { this.shopThumbnail = value; }
	}

	[SerializeField]
	private string colliderCenter;
	public string ColliderCenter
	{
		get { return this.colliderCenter; }
		set { this.colliderCenter = value; }
	}

	[SerializeField]
	private float colliderRadius;
	public override float ColliderRadius
	{
		get { return this.colliderRadius; }
		set { this.colliderRadius = value; }
	}

	[SerializeField]
	private float colliderHeight;
	public float ColliderHeight
	{
		get { return this.colliderHeight; }
		set { this.colliderHeight = value; }
	}

	[SerializeField]
	private int colliderDirection;
	public int ColliderDirection
	{
		get { return this.colliderDirection; }
		set { this.colliderDirection = value; }
	}

	[SerializeField]
	private IgnoreCameraBlockType ignoreSectorBlock;
	public override IgnoreCameraBlockType IgnoreSectorBlock
	{
		get { return this.ignoreSectorBlock; }
		set { this.ignoreSectorBlock = value; }
	}

	[SerializeField]
	private string vox;
	public string Vox
	{
		get { return this.vox; }
		set { this.vox = value; }
	}

	[SerializeField]
	private int talentID;
	public int TalentID// 奇术
	{
		get { return this.talentID; }
		set { this.talentID = value; }
	}

	[SerializeField]
	private int score;
	public int Score
	{
		get { return this.score; }
		set { this.score = value; }
	}

	[SerializeField]
	private int dropID;
	public int DropID
	{
		get { return this.dropID; }
		set { this.dropID = value; }
	}

	[SerializeField]
	private int defaultSkill;
	public int DefaultSkill
	{
		get { return this.defaultSkill; }
		set { this.defaultSkill = value; }
	}

	/// <summary>
	/// Raw skill text as last assigned; the Skills getter returns this string, not the parsed
	/// array.
	/// </summary>
	[SerializeField]
	private string skill;

	/// <summary>
	/// Derived from skill by the Skills setter only. Writing this array directly does not update
	/// the string, and restoring skill through Unity serialization does not re-run the parse.
	/// </summary>
	public int[] skills;

	/// <summary>
	/// 格式 91|92|93
	/// </summary>
	public string Skills
	{
		get
		{
			return this.skill;
		}
		// Order matters: the string is stored first, then split on '|' into a new array, then
		// MSUtil.InitValues runs on that array, so the array comes from the string just assigned.
		set
		{
			this.skill = value;
			this.skills = MSUtil.SplitString2Int32s(this.skill, '|');
			MSUtil.InitValues(this.skills);
		}
	}

	[SerializeField]
	private string idleName;
	public override string IdleName
	{
		get { return this.idleName; }
		set { this.idleName = value; }
	}

	[SerializeField]
	private string dieSkeleton;
	public string DieSkeleton
	{
		get { return this.dieSkeleton; }
		set { this.dieSkeleton = value; }
	}

	[SerializeField]
	private string dieAni;
	public string DieAni
	{
		get { return this.dieAni; }
		set { this.dieAni = value; }
	}

	/// <summary>
	/// An int here, while MSEnemyInfo keeps its death effect as a string.
	/// </summary>
	[SerializeField]
	private int dieEffect;
	public int DieEffect
	{
		get { return this.dieEffect; }
		set { this.dieEffect = value; }
	}

	[SerializeField]
	private float initialMove;
	public float InitialMove
	{
		get { return this.initialMove; }
		set { this.initialMove = value; }
	}

	/// <summary>
	/// A bool here, while MSEnemyInfo.InitialJump is a float.
	/// </summary>
	[SerializeField]
	private bool initialJump;
	public bool InitialJump
	{
		get { return this.initialJump; }
		set { this.initialJump = value; }
	}

	[SerializeField]
	private string readyAniName;
	public string ReadyAniName
	{
		get { return this.readyAniName; }
		set { this.readyAniName = value; }
	}

	[SerializeField]
	private bool isHidden;
	public bool IsHidden
	{
		get { return this.isHidden; }
		set { this.isHidden = value; }
	}

	/// <summary>
	/// Text in this class; ResMonster declares BlockBoxTag as a bool.
	/// </summary>
	[SerializeField]
	private string blockBoxTag;
	public string BlockBoxTag
	{
		get { return this.blockBoxTag; }
		set { this.blockBoxTag = value; }
	}

	[SerializeField]
	private string blockBoxSize;
	public string BlockBoxSize
	{
		get { return this.blockBoxSize; }
		set { this.blockBoxSize = value; }
	}

	[SerializeField]
	private string tagBitMask;
	public string TagBitMask
	{
		get { return this.tagBitMask; }
		set { this.tagBitMask = value; }
	}

	/// <summary>
	/// 皮肤引用的位置  AssistantBody/Body
	/// </summary>
	[SerializeField]
	private string bodyPrefabPath;
	public string BodyPrefabPath
	{
		get { return this.bodyPrefabPath; }
		set { this.bodyPrefabPath = value; }
	}

	/// <summary>
	/// 皮肤挂载FirePoint的父节点
	/// </summary>
	[SerializeField]
	private string firePointName;
	public string FirePointName
	{
		get { return this.firePointName; }
		set { this.firePointName = value; }
	}

	[SerializeField]
	private float posX;
	/// <summary>
	/// Float pair with PosY; nothing here converts them into a Unity vector.
	/// </summary>
	public float PosX
	{
		get { return this.posX; }
		set { this.posX = value; }
	}

	[SerializeField]
	private float posY;
	public float PosY
	{
		get { return this.posY; }
		set { this.posY = value; }
	}

	[SerializeField]
	private bool isDelete;

	/// <summary>
	/// Only stored and returned; nothing in this class reacts to the flag.
	/// </summary>
	public bool IsDelete
	{ 
		get
		{
			return this.isDelete;
		}
		set
		{
			this.isDelete = value;
		}
	}

	/// <summary>
	/// Copies HP, AttackPower, DamageResist, Critical, MoveSpeed and JumpHeight into a new
	/// ResAttrData under this ID. It fixes Quality at 1 and sets Armor, CriticalProb and every Add
	/// bonus to 0. For example, HP 800 and AttackPower 40 give an entry with HP 800, AddHP 0,
	/// AttackPower 40 and AddAttackPower 0.
	/// </summary>
	public void InitAttrData()
	{
		ResAttrData resAttrData = new ResAttrData();
		resAttrData.ID = this.ID;
		resAttrData.Quality = 1;
		resAttrData.HP = this.HP;
		resAttrData.AddHP = 0f;
		resAttrData.AttackPower = this.AttackPower;
		resAttrData.AddAttackPower = 0f;
		resAttrData.Armor = 0f;
		resAttrData.AddArmor = 0f;
		resAttrData.DamageResist = this.DamageResist;
		resAttrData.AdddamageResist = 0f;
		resAttrData.Critical = this.Critical;
		resAttrData.AddCritical = 0f;
		resAttrData.CriticalProb = 0f;
		resAttrData.AddCriticalProb = 0f;
		resAttrData.MoveSpeed = this.MoveSpeed;
		resAttrData.JumpHeight = this.JumpHeight;
		// The entry is added only when GetFromMonster returns null for this ID; otherwise the
		// object built above is dropped, even if its stats differ. ResMonster also adds to
		// monsterDatas keyed by ID, so assistant and monster IDs share one key space there.
		if (AttrDataTable.GetFromMonster(this.ID) == null)
		{
			AttrDataTable.monsterDatas.Add(this.ID, resAttrData);
		}
	}
}
