/*
 * 由C#脚本生成，请不要自行修改！
 * Genertated by CSVC#Txt2CSharp
 */

using System;
using UnityEngine;

/// <summary>
/// 英雄属性资源数据
/// </summary>
public class ResUnit
{
	/// <summary>
	/// Base for table-driven units. Every virtual property returns a fixed default and discards
	/// writes, so subclasses must override a property to store it.
	/// </summary>
	public ResUnit(){}

	public virtual int SeekRange 
	{
		// Returns 0 and the setter discards the value, since neither subclass here overrides it.
		get{ return 0;}
		set{;}
	}

	public virtual string SkeletonAnimationPath
	{
		get{ return string.Empty;}
		set{;}
	}

	public virtual IgnoreCameraBlockType IgnoreSectorBlock
	{
		// AllIgnore is the default for every unit shown, because no subclass here overrides this
		// property.
		get{ return IgnoreCameraBlockType.AllIgnore;}
		set{;}
	}

	public virtual string IdleName
	{
		get{ return string.Empty;}
		set{;}
	}

	public virtual int DefaultSkill
	{
		// -1 is the default used for DefaultSkill when a subclass does not override it.
		get{ return -1;}
		set{;}
	}

	/// <summary>
	/// AssistSkill also defaults to -1. ResSlug does not override it, so slugs always report -1.
	/// </summary>
	public virtual int AssistSkill
	{
		get{ return -1;}
		set{;}
	}
	
	public virtual float ColliderRadius
	{
		get{ return 0f;}
		set{;}
	}
}

/// <summary>
/// 英雄属性资源数据
/// </summary>
[System.Serializable]
public class ResHero : ResUnit
{
	/// <summary>
	/// Hero row from the hero table; Check validates its attribute reference.
	/// </summary>
	public ResHero(){}

	/// <summary>
	/// 编号id
	/// </summary>
	[SerializeField]
	private int id;
	/// <summary>
	/// 编号id
	/// </summary>
	public int ID
	{
		get { return id; }
		set { id = value; }
	}

	/// <summary>
	/// 名字
	/// </summary>
	[SerializeField]
	private string name;
	/// <summary>
	/// 名字
	/// </summary>
	public string Name
	{
		get { return name; }
		set { name = value; }
	}

	/// <summary>
	/// 英文名字
	/// </summary>
	[SerializeField]
	private string nameEn;
	/// <summary>
	/// 英文名字
	/// </summary>
	public string NameEn
	{
		get { return nameEn; }
		set { nameEn = value; }
	}

	/// <summary>
	/// 描述
	/// </summary>
	[SerializeField]
	private string desc;
	/// <summary>
	/// 描述
	/// </summary>
	public string Desc
	{
		get { return desc; }
		set { desc = value; }
	}

	/// <summary>
	/// 英雄图标名字
	/// </summary>
	[SerializeField]
	private string icon;
	/// <summary>
	/// 英雄图标名字
	/// </summary>
	public string Icon
	{
		get { return icon; }
		set { icon = value; }
	}

	/// <summary>
	/// 属性数值ID
	/// </summary>
	[SerializeField]
	private int attrDataID;
	/// <summary>
	/// 属性数值ID
	/// </summary>
	public int AttrDataID
	{
		get{ return attrDataID; }
		set{ attrDataID = value; }
	}

	/// <summary>
	/// AI树名字
	/// </summary>
	[SerializeField]
	private string aiTreeName;
	/// <summary>
	/// AI树名字
	/// </summary>
	public string AITreeName
	{
		get{ return aiTreeName; }
		set{ aiTreeName = value; }
	}

	/// <summary>
	/// 是否出售
	/// </summary>
	[SerializeField]
	private int isSell;
	/// <summary>
	/// 是否出售
	/// </summary>
	public int IsSell
	{
		get{ return isSell; }
		set{ isSell = value; }
	}

	/// <summary>
	/// 是否新
	/// </summary>
	[SerializeField]
	private int isNew;
	/// <summary>
	/// 是否新
	/// </summary>
	public int IsNew
	{
		get{ return isNew; }
		set{ isNew = value; }
	}

	/// <summary>
	/// 排序字段
	/// </summary>
	[SerializeField]
	private int displayorder;
	/// <summary>
	/// 排序字段
	/// </summary>
	public int Displayorder
	{
		get{ return displayorder; }
		set{ displayorder = value; }
	}

	/// <summary>
	/// 基础预制名称
	/// </summary>
	[SerializeField]
	private string basePrefabName;
	/// <summary>
	/// 基础预制名称
	/// </summary>
	public string BasePrefabName
	{
		get{ return basePrefabName; }
		set{ basePrefabName = value; }
	}

	/// <summary>
	/// 英雄动画名字
	/// </summary>
	[SerializeField]
	private string skeletonAnimationPath;
	/// <summary>
	/// 英雄动画名字
	/// </summary>
	public override string SkeletonAnimationPath
	{
		get{ return skeletonAnimationPath; }
		set{ skeletonAnimationPath = value; }
	}

	/// <summary>
	/// 上半身动画名字
	/// </summary>
	[SerializeField]
	private string skeletonAnimationUpperPath;
	/// <summary>
	/// 上半身动画名字
	/// </summary>
	public string SkeletonAnimationUpperPath
	{
		get{ return skeletonAnimationUpperPath; }
		set{ skeletonAnimationUpperPath = value; }
	}

	/// <summary>
	/// 商店页展示缩略图
	/// </summary>
	[SerializeField]
	private string shopThumbnail;
	/// <summary>
	/// 商店页展示缩略图
	/// </summary>
	public string ShopThumbnail
	{
		get{ return shopThumbnail; }
		set{ shopThumbnail = value; }
	}

	/// <summary>
	/// 碰撞器中心(3个数值中间用“|”隔开)
	/// </summary>
	[SerializeField]
	private string colliderCenter;
	/// <summary>
	/// 碰撞器中心(3个数值中间用“|”隔开)
	/// </summary>
	public string ColliderCenter
	{
		get{ return colliderCenter; }
		set{ colliderCenter = value; }
	}

	/// <summary>
	/// 碰撞器半径
	/// </summary>
	[SerializeField]
	private float colliderRadius;
	/// <summary>
	/// 碰撞器半径
	/// </summary>
	public override float ColliderRadius
	{
		get{ return colliderRadius; }
		set{ colliderRadius = value; }
	}

	/// <summary>
	/// 碰撞器高度
	/// </summary>
	[SerializeField]
	private float colliderHeight;
	/// <summary>
	/// 碰撞器高度
	/// </summary>
	public float ColliderHeight
	{
		get{ return colliderHeight; }
		set{ colliderHeight = value; }
	}

	/// <summary>
	/// 碰撞器方向
	/// </summary>
	[SerializeField]
	private int colliderDirection;
	/// <summary>
	/// 碰撞器方向
	/// </summary>
	public int ColliderDirection
	{
		get{ return colliderDirection; }
		set{ colliderDirection = value; }
	}

	/// <summary>
	/// 特有音效
	/// </summary>
	[SerializeField]
	private string vox;
	/// <summary>
	/// 特有音效
	/// </summary>
	public string Vox
	{
		get{ return vox; }
		set{ vox = value; }
	}

	/// <summary>
	/// 军衔
	/// </summary>
	[SerializeField]
	private string militaryRank;
	/// <summary>
	/// 军衔
	/// </summary>
	public string MilitaryRank
	{
		get{ return militaryRank; }
		set{ militaryRank = value; }
	}

	/// <summary>
	/// 英雄分类  1:转生英雄  2:成就英雄
	/// </summary>
	[SerializeField]
	private int heroType;
	/// <summary>
	/// 英雄分类  1:转生英雄  2:成就英雄
	/// </summary>
	public int HeroType
	{
		// The shown codes are 1 and 2 per the field comment; no other value is rejected here.
		get{ return heroType; }
		set{ heroType = value; }
	}

	/// <summary>
	/// 解锁类型
	/// </summary>
	public string UnlockType
	{
		get{ return string.Empty;}
		set{ ;}
	}

	/// <summary>
	/// 解锁值
	/// </summary>
	public string UnlockValue
	{
		get{ return string.Empty;}
		set{ ;}
	}

	/// <summary>
	/// 默认的技能
	/// </summary>
	[SerializeField]
	private int defaultSkill;
	/// <summary>
	/// 默认的技能
	/// </summary>
	public override int DefaultSkill
	{
		get{ return defaultSkill; }
		set{ defaultSkill = value; }
	}

	/// <summary>
	/// 近战投掷物技能
	/// </summary>
	[SerializeField]
	private string meleeSkill;
	/// <summary>
	/// 近战投掷物技能
	/// </summary>
	public int[] meleeSkills;
	/// <summary>
	/// 近战投掷物技能
	/// </summary>
	public string MeleeSkill
	{
		get{ return meleeSkill; }
		set{ meleeSkill = value; meleeSkills = MSUtil.SplitString2Int32s(meleeSkill , '|');}
	}

	/// <summary>
	/// 辅助技能
	/// </summary>
	[SerializeField]
	private int assistSkill;
	/// <summary>
	/// 辅助技能
	/// </summary>
	public override int AssistSkill
	{
		get{ return assistSkill; }
		set{ assistSkill = value; }
	}

	/// <summary>
	/// 技能
	/// </summary>
	[SerializeField]
	private string skill;
	/// <summary>
	/// 技能
	/// </summary>
	public int[] skills;
	/// <summary>
	/// 技能
	/// </summary>
	public string Skills
	{
		get{ return skill; }
		set{ skill = value; skills = MSUtil.SplitString2Int32s(skill , '|');}
	}

	/// <summary>
	/// PVT的AI树名字
	/// </summary>
	[SerializeField]
	private string pvpAiTreeName;
	/// <summary>
	/// PVT的AI树名字
	/// </summary>
	public string PVPAITreeName
	{
		get{ return pvpAiTreeName; }
		set{ pvpAiTreeName = value; }
	}

	/// <summary>
	/// 检查方法
	/// </summary>
	public bool Check()
	{
		//检查引用AttrDataID
		if(AttrDataTable.Get(AttrDataID) == null)return false;
		return true;  
	}
}

/// <summary>
/// 可破坏物属性资源数据
/// </summary>
[System.Serializable]
public class ResSlug : ResUnit
{
	/// <summary>
	/// Destructible-unit row. Unlike ResHero, the array field is named MeleeSkill and the string
	/// property MeleeSkills.
	/// </summary>
	public ResSlug(){}

	/// <summary>
	/// 可破坏物索引
	/// </summary>
	[SerializeField]
	private int slugIndex;
	/// <summary>
	/// 可破坏物索引
	/// </summary>
	public int SlugIndex
	{
		get{ return slugIndex; }
		set{ slugIndex = value; }
	}

	/// <summary>
	/// 描述
	/// </summary>
	[SerializeField]
	private string desc;
	/// <summary>
	/// 描述
	/// </summary>
	public string Desc
	{
		get{ return desc; }
		set{ desc = value; }
	}

	/// <summary>
	/// 可破坏物图标
	/// </summary>
	[SerializeField]
	private string icon;
	/// <summary>
	/// 可破坏物图标
	/// </summary>
	public string Icon
	{
		get{ return icon; }
		set{ icon = value; }
	}

	/// <summary>
	/// 可破坏物类型
	/// </summary>
	[SerializeField]
	private string classify;
	/// <summary>
	/// 可破坏物类型
	/// </summary>
	public string Classify
	{
		get{ return classify; }
		set{ classify = value; }
	}

	/// <summary>
	/// 可破坏物名称
	/// </summary>
	[SerializeField]
	private string name;
	/// <summary>
	/// 可破坏物名称
	/// </summary>
	public string Name
	{
		get{ return name; }
		set{ name = value; }
	}

	/// <summary>
	/// 可破坏物属性数值ID
	/// </summary>
	[SerializeField]
	private int attrTemplateID;
	/// <summary>
	/// 可破坏物属性数值ID
	/// </summary>
	public int AttrTemplateID
	{
		get{ return attrTemplateID; }
		set{ attrTemplateID = value; }
	}

	/// <summary>
	/// 可破坏物AI树名字
	/// </summary>
	[SerializeField]
	private string aITreeName;
	/// <summary>
	/// 可破坏物AI树名字
	/// </summary>
	public string AITreeName
	{
		get{ return aITreeName; }
		set{ aITreeName = value; }
	}

	/// <summary>
	/// 可破坏物类型
	/// </summary>
	[SerializeField]
	private int slugType;
	/// <summary>
	/// 可破坏物类型
	/// </summary>
	public int SlugType
	{
		get{ return slugType; }
		set{ slugType = value; }
	}

	/// <summary>
	/// 高度
	/// </summary>
	[SerializeField]
	private int height;
	/// <summary>
	/// 高度
	/// </summary>
	public int Height
	{
		get{ return height; }
		set{ height = value; }
	}

	/// <summary>
	/// 何种情况需要 预留字段
	/// </summary>
	[SerializeField]
	private int defaultSkill;
	/// <summary>
	/// 何种情况需要 预留字段
	/// </summary>
	public override int DefaultSkill
	{
		get{ return defaultSkill; }
		set{ defaultSkill = value; }
	}

	/// <summary>
	/// The private string holds the raw '|' list, and the public MeleeSkill array is derived from
	/// it only by the setter below.
	/// </summary>
	[SerializeField]
	private string meleeSkills;
	/// <summary>
	/// 近战投掷物技能
	/// </summary>
	public int[] MeleeSkill;
	/// <summary>
	/// 近战投掷物技能
	/// </summary>
	public string MeleeSkills
	{
		get{ return meleeSkills; }
		set{ meleeSkills = value; MeleeSkill = MSUtil.SplitString2Int32s(meleeSkills , '|');}
	}

	/// <summary>
	/// Same pairing for skills: the public Skill array is filled only when the Skills setter is
	/// called.
	/// </summary>
	[SerializeField]
	private string skills;
	public int[] Skill;
	public string Skills
	{
		get{ return skills; }
		set{ skills = value; Skill = MSUtil.SplitString2Int32s(skills , '|');}
	}

	/// <summary>
	/// 排序字段
	/// </summary>
	[SerializeField]
	private int displayorder;
	/// <summary>
	/// 排序字段
	/// </summary>
	public int Displayorder
	{
		get{ return displayorder; }
		set{ displayorder = value; }
	}

	/// <summary>
	/// 基础预制名称
	/// </summary>
	[SerializeField]
	private string basePrefabName;
	/// <summary>
	/// 基础预制名称
	/// </summary>
	public string BasePrefabName
	{
		get{ return basePrefabName; }
		set{ basePrefabName = value; }
	}

	/// <summary>
	/// 可破坏物英雄动画名字
	/// </summary>
	[SerializeField]
	private string skeletonAnimationPath;
	/// <summary>
	/// 可破坏物英雄动画名字
	/// </summary>
	public override string SkeletonAnimationPath
	{
		get{ return skeletonAnimationPath; }
		set{ skeletonAnimationPath = value; }
	}

	/// <summary>
	/// 可破坏物移动音效
	/// </summary>
	[SerializeField]
	private string moveSound;
	/// <summary>
	/// 可破坏物移动音效
	/// </summary>
	public string MoveSound
	{
		get{ return moveSound; }
		set{ moveSound = value; }
	}

	/// <summary>
	/// 碰撞器中心(3个数值中间用“|”隔开)
	/// </summary>
	[SerializeField]
	private string colliderCenter;
	/// <summary>
	/// 碰撞器中心(3个数值中间用“|”隔开)
	/// </summary>
	public string ColliderCenter
	{
		get{ return colliderCenter; }
		set{ colliderCenter = value; }
	}

	/// <summary>
	/// 碰撞器半径
	/// </summary>
	[SerializeField]
	private float colliderRadius;
	/// <summary>
	/// 碰撞器半径
	/// </summary>
	public override float ColliderRadius
	{
		get{ return colliderRadius; }
		set{ colliderRadius = value; }
	}

	/// <summary>
	/// 碰撞器高度 预留字段
	/// </summary>
	[SerializeField]
	private int colliderHeight;
	/// <summary>
	/// 碰撞器高度 预留字段
	/// </summary>
	public int ColliderHeight
	{
		get{ return colliderHeight; }
		set{ colliderHeight = value; }
	}

	/// <summary>
	/// 碰撞器方向
	/// </summary>
	[SerializeField]
	private int colliderDirection;
	/// <summary>
	/// 碰撞器方向
	/// </summary>
	public int ColliderDirection
	{
		get{ return colliderDirection; }
		set{ colliderDirection = value; }
	}

	/// <summary>
	/// 预制包名字
	/// </summary>
	[SerializeField]
	private string bundleName;
	/// <summary>
	/// 预制包名字
	/// </summary>
	public string BundleName
	{
		get{ return bundleName; }
		set{ bundleName = value; }
	}

	/// <summary>
	/// 资源名
	/// </summary>
	[SerializeField]
	private string gMName;
	/// <summary>
	/// 资源名
	/// </summary>
	public string GMName
	{
		get{ return gMName; }
		set{ gMName = value; }
	}

	/// <summary>
	/// 卡牌升级消耗
	/// </summary>
	[SerializeField]
	private int cardUpExId;
	/// <summary>
	/// 卡牌升级消耗
	/// </summary>
	public int CardUpExId
	{
		get{ return cardUpExId; }
		set{ cardUpExId = value; }
	}

	/// <summary>
	/// 卡牌突破经验, 不是突破消耗，和你是否突破到所需的级数，有关. 突破的目的是为了，你能升级到下一级，最大值是多少！
	/// </summary>
	[SerializeField]
	private int breakthroughId;
	/// <summary>
	/// 卡牌突破经验, 不是突破消耗，和你是否突破到所需的级数，有关. 突破的目的是为了，你能升级到下一级，最大值是多少！
	/// </summary>
	public int BreakthroughId
	{
		get{ return breakthroughId; }
		set{ breakthroughId = value; }
	}

	/// <summary>
	/// 铸造id
	/// </summary>
	[SerializeField]
	private int castingId;
	/// <summary>
	/// 铸造id
	/// </summary>
	public int CastingId
	{
		get{ return castingId; }
		set{ castingId = value; }
	}

	/// <summary>
	/// 是否上类士兵
	/// </summary>
	[SerializeField]
	private bool isUpper;
	/// <summary>
	/// 是否上类士兵
	/// </summary>
	public bool IsUpper
	{
		get{ return isUpper; }
		set{ isUpper = value; }
	}

	/// <summary>
	/// 碎片ID
	/// </summary>
	[SerializeField]
	private int fragmentId;
	/// <summary>
	/// 碎片ID
	/// </summary>
	public int FragmentId
	{
		get{ return fragmentId; }
		set{ fragmentId = value; }
	}

	/// <summary>
	/// 近战卡牌
	/// </summary>
	[SerializeField]
	private int melee;
	/// <summary>
	/// 近战卡牌
	/// </summary>
	public int Melee
	{
		get{ return melee; }
		set{ melee = value; }
	}

	/// <summary>
	/// 幸运卡
	/// </summary>
	[SerializeField]
	private string lucks;
	/// <summary>
	/// 幸运卡
	/// </summary>
	public string Lucks
	{
		get{ return lucks; }
		set{ lucks = value; }
	}

	/// <summary>
	/// 新加字段
	/// </summary>
	[SerializeField]
	private float aniScale;
	/// <summary>
	/// 新加字段
	/// </summary>
	public float AniScale
	{
		get{ return aniScale; }
		set{ aniScale = value; }
	}

	/// <summary>
	/// 武器骨骼编号
	/// </summary>
	[SerializeField]
	private string weaponSkeleton;
	/// <summary>
	/// 武器骨骼编号
	/// </summary>
	public string WeaponSkeleton
	{
		get{ return weaponSkeleton; }
		set{ weaponSkeleton = value; }
	}

	/// <summary>
	/// PVT的AI树名字
	/// </summary>
	[SerializeField]
	private string pvpAiTreeName;
	/// <summary>
	/// PVT的AI树名字
	/// </summary>
	public string PVPAITreeName
	{
		get{ return pvpAiTreeName; }
		set{ pvpAiTreeName = value; }
	}
}
