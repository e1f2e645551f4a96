/*
 * Holds one slug's table row as Unity-serialized fields behind get/set properties, plus a few
 * runtime-only values. Eight stat properties (HP, Damage, Defence, Critical and four LevelUpAdd
 * values) each pair two float fields. Each setter writes both fields of its pair, while the getter
 * reads only the field with the 'o' prefix. Init copies the four Skill properties into the Skills
 * array, and it must run after they are assigned for that array to hold them.
 */
using UnityEngine;

[System.Serializable]
public class MSSlugInfo
{
    [SerializeField]
    private int m_id;
    /// <summary>
    /// SlugIndex exposes the serialized m_id; the class has no separate index field.
    /// </summary>
    public int SlugIndex { get { return m_id; } set { m_id = value; } }
    [SerializeField]
    int m_quality;
    public int Quality { get { return m_quality; } set { m_quality = value; } }
    [SerializeField]
    string m_desc;
    public string Desc { get { return m_desc; } set { m_desc = value; } }
    [SerializeField]
    string m_icon;
    public string Icon { get { return m_icon; } set { m_icon = value; } }
    [SerializeField]
    int m_maxLevel;
    public int MaxLevel { get { return m_maxLevel; } set { m_maxLevel = value; } }
    [SerializeField]
    int m_materialExp;
    public int MaterialExp { get { return m_materialExp; } set { m_materialExp = value; } }
    [SerializeField]
    int m_moneyType;
    public int MoneyType { get { return m_moneyType; } set { m_moneyType = value; } }
    [SerializeField]
    int m_sellPrice;
    public int SellPrice { get { return m_sellPrice; } set { m_sellPrice = value; } }
    [SerializeField]
    int m_goldenSlug;
    public int GoldenSlug { get { return m_goldenSlug; } set { m_goldenSlug = value; } }
    /// <summary>
    /// For HP the serialized field is the 'o' one, so the getter returns the loaded value directly.
    /// </summary>
    [SerializeField]
    float m_ohp;
    float m_hP;
    /// <summary>
    /// Setting HP writes both fields, so m_hP matches the last value set through the property; a
    /// load changes only m_ohp.
    /// </summary>
    public float HP { get{ return m_ohp; } set { m_ohp = value; m_hP = value; } }
    /// <summary>
    /// Unlike HP, here the serialized field is m_damage, while the getter reads m_odamage, which a
    /// load does not fill. A loaded object therefore reads Damage as 0 until the setter runs; after
    /// that, both fields hold the same value. Defence, Critical and the four LevelUpAdd properties
    /// use this same layout.
    /// </summary>
    float m_odamage;
    [SerializeField]
    float m_damage;
    public float Damage { get{ return m_odamage; } set { m_odamage = value; m_damage = value; } }
    float m_odefence;
    [SerializeField]
    float m_defence;
    public float Defence { get{ return m_odefence; } set { m_odefence = value; m_defence = value; } }
    float m_ocritical;
    [SerializeField]
    float m_critical;
    public float Critical { get{ return m_ocritical; } set { m_ocritical = value; m_critical = value; } }
    float m_olevelUpAddHP;
    [SerializeField]
    float m_levelUpAddHP;
    public float LevelUpAddHP { get { return m_olevelUpAddHP; } set { m_olevelUpAddHP = value; m_levelUpAddHP = value; } }
    float m_olevelUpAddDamag;
    [SerializeField]
    float m_levelUpAddDamage;
    public float LevelUpAddDamage { get { return m_olevelUpAddDamag; } set { m_olevelUpAddDamag = value; m_levelUpAddDamage = value; } }
    float m_olevelUpAddDefence;
    [SerializeField]
    float m_levelUpAddDefence;
    public float LevelUpAddDefence { get { return m_olevelUpAddDefence; } set { m_olevelUpAddDefence = value; m_levelUpAddDefence = value; } }
    float m_olevelUpAddCritical;
    [SerializeField]
    float m_levelUpAddCritical;
    public float LevelUpAddCritical { get { return m_olevelUpAddCritical; } set { m_olevelUpAddCritical = value; m_levelUpAddCritical = value; } }
    [SerializeField]
    int m_goldLink;
    public int GoldLink { get { return m_goldLink; } set { m_goldLink = value; } }
    [SerializeField]
    string m_class;
    public string Class { get { return m_class; } set { m_class = value; } }
    [SerializeField]
    string m_name;
    public string Name { get { return m_name; } set { m_name = value; } }
    [SerializeField]
    int m_slugtype;
    public int SlugType { get { return m_slugtype; } set { m_slugtype = value; } }
    [SerializeField]
    int m_height;
    public int Height { get { return m_height; } set { m_height = value; } }
    [SerializeField]
    float m_minRadius;
    public float MinRadius { get{ return m_minRadius; } set { m_minRadius = value; } }
    [SerializeField]
    int m_weaponIndex1;
    /// <summary>
    /// Three separate weapon slots; unlike the skills, nothing here gathers them into an array.
    /// </summary>
    public int WeaponIndex1 { get{ return m_weaponIndex1; } set { m_weaponIndex1 = value; } }
    [SerializeField]
    int m_weaponIndex2;
    public int WeaponIndex2 { get{ return m_weaponIndex2; } set { m_weaponIndex2 = value; } }
    [SerializeField]
    int m_weaponIndex3;
    public int WeaponIndex3 { get{ return m_weaponIndex3; } set { m_weaponIndex3 = value; } }
    [SerializeField]
    float m_moveSpeed;
    public float MoveSpeed { get{ return m_moveSpeed; } set { m_moveSpeed = value; } }
    [SerializeField]
    float m_jumpHeight;
    public float JumpHeight { get{ return m_jumpHeight; } set { m_jumpHeight = value; } }
    [SerializeField]
    float m_attackMoveSpeed;
    public float AttackMoveSpeed { get{ return m_attackMoveSpeed; } set { m_attackMoveSpeed = value; } }
    [SerializeField]
    float m_searchRadius;
    public float SearchRadius { get{ return m_searchRadius; } set { m_searchRadius = value; } }
    /// <summary>
    /// Source values that Init copies into Skills by position.
    /// </summary>
    [SerializeField]
    int m_skill1;
    public int Skill1 { get{ return m_skill1; } set { m_skill1 = value; } }
    [SerializeField]
    int m_skill2;
    public int Skill2 { get{ return m_skill2; } set { m_skill2 = value; } }
    [SerializeField]
    int m_skill3;
    public int Skill3 { get{ return m_skill3; } set { m_skill3 = value; } }
    [SerializeField]
    int m_skill4;
    public int Skill4 { get { return m_skill4; } set { m_skill4 = value; } }
    [SerializeField]
    string m_displayorder;
    public string Displayorder { get { return m_displayorder; } set { m_displayorder = value; } }
    [SerializeField]
    string m_basePrefabName;
    public string BasePrefabName { get { return m_basePrefabName; } set { m_basePrefabName = value; } }
    [SerializeField]
    string m_skeletonAnimationPath;
    public string SkeletonAnimationPath { get { return m_skeletonAnimationPath; } set { m_skeletonAnimationPath = value; } }
    [SerializeField]
    string m_moveSound;
    public string MoveSound { get { return m_moveSound; } set { m_moveSound = value; } }
    [SerializeField]
    string m_startSound;
    public string StartSound { get { return m_startSound; } set { m_startSound = value; } }
    [SerializeField]
    string m_colliderCenter;
    public string ColliderCenter { get { return m_colliderCenter; } set { m_colliderCenter = value; } }
    [SerializeField]
    float m_colliderRadius;
    public float ColliderRadius { get { return m_colliderRadius; } set { m_colliderRadius = value; } }
    [SerializeField]
    float m_colliderHeight;
    public float ColliderHeight { get { return m_colliderHeight; } set { m_colliderHeight = value; } }
    [SerializeField]
    int m_colliderDirection;
    public int ColliderDirection { get { return m_colliderDirection; } set { m_colliderDirection = value; } }
    [SerializeField]
    string m_bundleName;
    public string BundleName { get { return m_bundleName; } set { m_bundleName = value; } }
    [SerializeField]
    int m_setType;
    public int SetType { get { return m_setType; } set { m_setType = value; } }
    [SerializeField]
    int m_classIndex;
    public int ClassIndex { get { return m_classIndex; } set { m_classIndex = value; } }
    /// <summary>
    /// Stored as a plain int code, unlike ResBuff.BuffType, which uses the BuffType enum; nothing
    /// here converts between the two.
    /// </summary>
    [SerializeField]
    int m_buffType;
    public int BuffType { get { return m_buffType; } set { m_buffType = value; } }
    [SerializeField]
    float m_buffAmount;
    public float BuffAmount { get { return m_buffAmount; } set { m_buffAmount = value; } }
    [SerializeField]
    string m_setComment;
    public string SetComment { get { return m_setComment; } set { m_setComment = value; } }
    [SerializeField]
    int m_oriSlugIndex;
    public int OriSlugIndex { get { return m_oriSlugIndex; } set { m_oriSlugIndex = value; } }
    [SerializeField]
    string m_floodAttackBoardAnim;
    public string FloodAttackBoardAnim { get { return m_floodAttackBoardAnim; } set { m_floodAttackBoardAnim = value; } }
    [SerializeField]
    FloodAttackDrawingPassenger m_floodAttackDrawingPassenger;
    public FloodAttackDrawingPassenger FloodAttackDrawingPassenger { get { return m_floodAttackDrawingPassenger; } set { m_floodAttackDrawingPassenger = value; } }
    /// <summary>
    /// These are auto-properties, and Unity serializes fields, not property backing fields, so
    /// GMName and ExceptionSlug start null after a load and must be set at runtime.
    /// </summary>
    public string GMName { get; set; }
    public string ExceptionSlug { get; set; }
    [SerializeField]
    int m_cardUpExId;
    public int CardUpExId { get { return m_cardUpExId; } set { m_cardUpExId = value; } }
    [SerializeField]
    int m_breakthroughId;
    public int BreakthroughId { get { return m_breakthroughId; } set { m_breakthroughId = value; } }
    [SerializeField]
    int m_talentId;
    public int TalentId { get { return m_talentId; } set { m_talentId = value; } }
    [SerializeField]
    bool m_isUpper;
    public bool IsUpper { get { return m_isUpper; } set { m_isUpper = value; } }
    [SerializeField]
    int m_fragmentId;
    public int FragmentId { get { return m_fragmentId; } set { m_fragmentId = value; } }
    [SerializeField]
    int m_Melee;
    public int Melee { get { return m_Melee; } set { m_Melee = value; } }
    [SerializeField]
    float m_AniScale;
    public float AniScale { get { return m_AniScale; } set { m_AniScale = value; } }

    /// <summary>
    /// Public int fields, so Unity serializes them, unlike the auto-properties above.
    /// </summary>
    public int IsCollected;
    public int IsMaxLevel;
    public int isPremium;

    /// <summary>
    /// Four slots, matching Skill1 to Skill4; a new instance starts with four zeros.
    /// </summary>
    public int[] Skills = new int[4];

    /// <summary>
    /// Three slots are allocated here, and nothing in this class writes them.
    /// </summary>
    public int[] randomStatus = new int[3];
    

    /// <summary>
    /// Copies the current Skill1 to Skill4 values into Skills by index. The values are copied, not
    /// linked: changing Skill2 afterwards leaves Skills[1] at the old value until Init runs again.
    /// With Skill1 set to 101 and Skill2 to Skill4 left at 0, Skills becomes {101, 0, 0, 0}.
    /// </summary>
    public void Init()
    {
        Skills[0] = Skill1;
        Skills[1] = Skill2;
        Skills[2] = Skill3;
        Skills[3] = Skill4;
    }
}
