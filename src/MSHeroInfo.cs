/*
 * Holds one hero's settings as a flat, Unity-serializable record: identity, rarity, text and art
 * references, combat stats with enchant bonuses, movement, collider shape, weapon indices, unlock
 * data and bomb values. Unity saves only the fields marked [SerializeField], so those fields are
 * the stored state. Most properties read and write one backing field with no checks. The
 * combat-stat setters also copy the value into a second field that Unity does not save. HP
 * reverses that pairing and reads from its saved copy.
 */
using UnityEngine;
using System;

/// <summary>
/// Lets Unity serialize this class when it sits in a serialized field or passes through
/// JsonUtility; without it these values would not be saved.
/// </summary>
[System.Serializable]
public class MSHeroInfo
{   
    /// <summary>
    /// Leaves every field at its default, so an unfilled record has ClassIndex 0, zero stats and
    /// null strings.
    /// </summary>
    public MSHeroInfo(){}

    /// <summary>
    // 英雄id
    /// </summary>
    [SerializeField]
    private int m_classIndex;
    /// <summary>
    /// The setter stores any int, including 0 or negatives, without a range or uniqueness check.
    /// </summary>
    public int ClassIndex
    {
        get { 
            return m_classIndex; 
        }
        set 
        {
            m_classIndex = value;
        }
    }

    /// <summary>
    // 稀有度
    /// </summary>
    [SerializeField]
    private int m_quality;
    public int Quality
    {
        get { 
            return m_quality; 
        }
        set 
        {
            m_quality = value;
        }
    }

    /// <summary>
    /// Saved like the others; a null or empty description is stored as given.
    /// </summary>
    [SerializeField]
    private string m_desc;
    public string Desc 
    {
        get { return m_desc; }
        set { m_desc = value; }
    }

    [SerializeField]
    private string m_icon;
    public string Icon
    {
        get { return m_icon; }
        set { m_icon = value; }
    }

    /// <summary>
    /// The HP setter writes this field, but it lacks [SerializeField], so Unity never saves it and
    /// it stays 0 after a load until HP is set again.
    /// </summary>
    private float m_hP;
    [SerializeField]
    private float m_oHP;
    /// <summary>
    /// HP reads from m_oHP and writes both fields, the reverse of Damage and the other stats, whose
    /// saved field is the one without the o.
    /// </summary>
    public float HP 
    {
        get 
        { 
            // Returning the saved copy means a value loaded by Unity shows up here even though
            // m_hP is still 0.
            return m_oHP; 
        }
        set 
        { 
            // Both copies get the same value, so after any set they agree; only a load can leave
            // them different.
            m_hP = value; 
            m_oHP = value;
        }
    }

    // 攻击力
    [SerializeField]
    private float m_damage;
    /// <summary>
    /// A second copy of Damage outside Unity serialization. A load writes m_damage directly and
    /// skips the setter, so this holds 0 until Damage is set in code.
    /// </summary>
    private float m_odamage;
    public float Damage
    {
        get 
        { 
            return m_damage; 
        }
        set
        { 
            m_odamage = value;
            m_damage = value; 
        }
    }

    // 英雄防御
    [SerializeField]
    private float m_defence;
    /// <summary>
    /// Same two-field pattern as Damage: the getter returns the saved m_defence, and this copy is
    /// filled only by the setter.
    /// </summary>
    private float m_odefence;
    public float Defence
    {
        get 
        {
            return m_defence; 
        }
        set
        {
            m_odefence = value;
            m_defence = value; 
        }
    }

    // 暴击率
    [SerializeField]
    private float m_critical;
    /// <summary>
    /// Same pattern again. No range is enforced, so a rate above 1 or below 0 is stored unchanged.
    /// </summary>
    private float m_ocritical;
    public float Critical
    {
        get
        {
            return m_critical; 
        }
        set
        {
            m_ocritical = value;
            m_critical = value; 
        }
    }

    // 附魔增加的血量
    [SerializeField]
    private float m_enchantAddHP;
    /// <summary>
    /// The enchant bonuses use the same pairing as Damage. Each stores the bonus as its own value
    /// and does not add it to HP here.
    /// </summary>
    private float m_oenchantAddHP;
    public float EnchantAddHP
    {
        get
        {
            return m_enchantAddHP;
        }
        set
        {
            m_enchantAddHP = value;
            m_oenchantAddHP = value;
        }
    }

    // 附魔增加的攻击力
    [SerializeField]
    private float m_enchantAddDamage;
    /// <summary>
    /// Bonus kept apart from Damage. Any sum of the two happens outside this class.
    /// </summary>
    private float m_oenchantAddDamage;
    public float EnchantAddDamage
    {
        get
        {
            return m_enchantAddDamage;
        }
        set
        {
            m_oenchantAddDamage = value;
            m_enchantAddDamage = value;
        }
    }

    // 附魔增加的防御力
    [SerializeField]
    private float m_enchantAddDefence;
    private float m_oenchantAddDefence;
    public float EnchantAddDefence
    {
        get
        {
            return m_enchantAddDefence;
        }
        set
        {
            m_oenchantAddDefence = value;
            m_enchantAddDefence = value;
        }
    }

    // 附魔增加的暴击率
    [SerializeField]
    private float m_enchantAddCritical;
    private float m_oenchantAddCritical;
    public float EnchantAddCritical
    {
        get
        {
            return m_enchantAddCritical;
        }
        set
        {
            m_oenchantAddCritical = value;
            m_enchantAddCritical = value;
        }
    }

    // 移速
    [SerializeField]
    private float m_moveSpeed;
    /// <summary>
    /// From here to the end, each property wraps one saved field with no second copy and no range
    /// check. For example, a MoveSpeed of -1 is kept as -1.
    /// </summary>
    public float MoveSpeed 
    {
        get { 
            return m_moveSpeed; 
        }
        set 
        {
            m_moveSpeed = value;        
        }
    }

    // 跳远大小
    [SerializeField]
    private float m_jumpSize;
    public float JumpSize 
    {
        get { 
            return m_jumpSize; 
        }
        set 
        {
            m_jumpSize = value;        
        }
    }

    // 刀攻击范围
    [SerializeField]
    private float m_knifeAttackRadius;
    public float KnifeAttackRadius 
    {
        get { 
            return m_knifeAttackRadius; 
        }
        set 
        {
            m_knifeAttackRadius = value;        
        }
    }

    // 是否出售
    [SerializeField]
    private int m_isSell;
    /// <summary>
    /// A flag stored as int, not bool. Any integer is accepted, and this class gives the values no
    /// meaning.
    /// </summary>
    public int IsSell 
    {
        get { 
            return m_isSell; 
        }
        set 
        {
            m_isSell = value;        
        }
    }

    // 是否新
    [SerializeField]
    private int m_isNew;
    /// <summary>
    /// Same int-as-flag form as IsSell.
    /// </summary>
    public int IsNew
    {
        get { 
            return m_isNew; 
        }
        set 
        {
            m_isNew = value;        
        }
    }

    // 英雄的名字
    [SerializeField]
    private string m_name;
    public string Name
    {
        get { 
            return m_name; 
        }
        set 
        {
            m_name = value;        
        }
    }

    [SerializeField]
    private string m_enName;
    public string EnName
    {
        get { 
            return m_enName; 
        }
        set 
        {
            m_enName = value;        
        }
    }

    // 排序
    [SerializeField]
    private int m_displayorder;
    /// <summary>
    /// Sort key only. Nothing here keeps values unique, so two heroes may share one.
    /// </summary>
    public int Displayorder
    {
        get { 
            return m_displayorder; 
        }
        set 
        {
            m_displayorder = value;        
        }
    }

    // 基本prefab名字
    [SerializeField]
    private string m_basePrefabName;
    public string BasePrefabName
    {
        get { 
            return m_basePrefabName; 
        }
        set 
        {
            m_basePrefabName = value;        
        }
    }

    // 角色动画
    [SerializeField]
    private string m_skeletonAnimationPath;
    /// <summary>
    /// A path string. It is not checked or loaded here, so an empty or wrong path only fails in
    /// whatever code uses it.
    /// </summary>
    public string SkeletonAnimationPath
    {
        get { 
            return m_skeletonAnimationPath; 
        }
        set 
        {
            m_skeletonAnimationPath = value;        
        }
    }

    // 商店页展示缩略图
    [SerializeField]
    private string m_shopThumbnail;
    public string ShopThumbnail 
    {
        get { 
            return m_shopThumbnail; 
        }
        set 
        {
            m_shopThumbnail = value;        
        }
    }

    // 所用刀的索引
    [SerializeField]
    private int m_knifeIndex;
    public int KnifeIndex 
    {
        get { 
            return m_knifeIndex; 
        }
        set 
        {
            m_knifeIndex = value;        
        }
    }

    // Prefab上技能组件Data字段
    [SerializeField]
    private int m_skill1;
    /// <summary>
    /// Holds a single int, whereas ResHero keeps its skills as a '|'-separated string split into an
    /// int array.
    /// </summary>
    public int Skill1 
    {
        get { 
            return m_skill1; 
        }
        set 
        {
            m_skill1 = value;        
        }
    }

    // 碰撞器Collider.center值
    [SerializeField]
    private string m_colliderCenter;
    /// <summary>
    /// Kept as raw text, not a Vector3. Nothing in this class parses it, so a malformed value
    /// surfaces only where it is read.
    /// </summary>
    public string ColliderCenter
    {
        get { 
            return m_colliderCenter; 
        }
        set 
        {
            m_colliderCenter = value;        
        }
    }

    // 碰撞器Collider.radius值
    [SerializeField]
    private float m_colliderRadius;
    public float ColliderRadius
    {
        get { 
            return m_colliderRadius; 
        }
        set 
        {
            m_colliderRadius = value;        
        }
    }

    // 碰撞器Collider.height值   
    [SerializeField]
    private float m_colliderHeight;
    public float ColliderHeight
    {
        get { 
            return m_colliderHeight; 
        }
        set 
        {
            m_colliderHeight = value;        
        }
    }

    // 碰撞器的方向
    [SerializeField]
    private int m_colliderDirection;
    /// <summary>
    /// Any int is accepted; no direction range is enforced here.
    /// </summary>
    public int ColliderDirection
    {
        get { 
            return m_colliderDirection; 
        }
        set 
        {
            m_colliderDirection = value;        
        }
    }

    // 角色的声音
    [SerializeField]
    private string m_vox;
    public string Vox
    {
        get { 
            return m_vox; 
        }
        set 
        {
            m_vox = value;        
        }
    }

    // 所用枪的索引
    [SerializeField]
    private int m_weaponIndex;
    /// <summary>
    /// An index held by value; nothing here checks it against a weapon list.
    /// </summary>
    public int WeaponIndex
    {
        get { 
            return m_weaponIndex; 
        }
        set 
        {
            m_weaponIndex = value;        
        }
    }

    [SerializeField]
    private int mMilitaryRank;
    /// <summary>
    /// An int here, while ResHero.MilitaryRank is a string, so moving data between the two needs a
    /// conversion.
    /// </summary>
    public int MilitaryRank
    {
        get 
        {
            return mMilitaryRank;
        }
        set 
        {
            mMilitaryRank = value;
        }
        
    }

    [SerializeField]
    private int mNextHeroId;
    /// <summary>
    /// Stores another hero's id without checking that it exists or that it differs from ClassIndex.
    /// </summary>
    public int NextHeroId
    {
        get 
        {
            return mNextHeroId;
        }
        set 
        {
            mNextHeroId = value;
        }
    }

    [SerializeField]
    private int mHeroType;
    public int HeroType
    {
        get 
        {
            return mHeroType;
        }
        set 
        {
            mHeroType = value;
        }
    }

    [SerializeField]
    private int munlockType;
    /// <summary>
    /// ResHero.UnlockType is a string whose getter always returns an empty string, so it cannot
    /// supply this int value.
    /// </summary>
    public int unlockType
    {
        get 
        {
            return munlockType;
        }
        set 
        {
            munlockType = value;
        }
    }

    [SerializeField]
    private int munlockValue;
    public int unlockValue
    {
        get 
        {
            return munlockValue;
        }
        set 
        {
            munlockValue = value;
        }
    }

    // 测试炸弹个数
    [SerializeField]
    private int m_bombNum;
    /// <summary>
    /// Any int, including 0 or negative, is stored as given.
    /// </summary>
    public int bombNum
    {
        get { 
            return m_bombNum; 
        }
        set 
        {
            m_bombNum = value;        
        }
    }

    // 基础飞行时间
    [SerializeField]
    private float m_bombTime;
    /// <summary>
    /// No unit or lower bound is enforced; 0 or a negative time is stored as given.
    /// </summary>
    public float bombTime
    {
        get { 
            return m_bombTime; 
        }
        set 
        {
            m_bombTime = value;        
        }
    }


}
