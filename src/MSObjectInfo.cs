/*
 * Holds one object's table row as Unity-serialized fields behind plain get/set properties, with no
 * logic of its own except Damage. Damage is kept twice: once as a serialized int and once as an
 * ObscuredInt that is not serialized. A non-serialized flag ties the two together, so the first
 * read after a load copies the plain value into the ObscuredInt, and later reads and writes go
 * through the ObscuredInt.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class MSObjectInfo
{
    [SerializeField]
    private int m_id;
    public int Id { get { return m_id; } set { m_id = value; } }
    [SerializeField]
    string m_name;
    public string Name { get { return m_name; } set { m_name = value; } }
    [SerializeField]
    int m_cost;
    public int Cost { get { return m_cost; } set { m_cost = value; } }
    [SerializeField]
    int m_life;
    public int Life { get { return m_life; } set { m_life = value; } }
    [SerializeField]
    int m_weaponIndex;
    public int WeaponIndex { get { return m_weaponIndex; } set { m_weaponIndex = value; } }
    [SerializeField]
    bool m_ignoreSearch;
    public bool IgnoreSearch { get{ return m_ignoreSearch; } set { m_ignoreSearch = value; } }
    [SerializeField]
    bool m_ignoreTarget;
    public bool IgnoreTarget { get{ return m_ignoreTarget; } set { m_ignoreTarget = value; } }
    [SerializeField]
    bool m_ignoreMelee;
    public bool IgnoreMelee { get{ return m_ignoreMelee; } set { m_ignoreMelee = value; } }
    [SerializeField]
    bool m_isShowHp;
    public bool IsShowHp { get { return m_isShowHp; } set { m_isShowHp = value; } }
    [SerializeField]
    bool m_dieIsShow;
    public bool DieIsShow { get { return m_dieIsShow; } set { m_dieIsShow = value; } }
    [SerializeField]
    bool m_dieIsBlock;
    public bool DieIsBlock { get { return m_dieIsBlock; } set { m_dieIsBlock = value; } }
    [SerializeField]
    string m_dieEffect;
    public string DieEffect { get { return m_dieEffect; } set { m_dieEffect = value; } }
    [SerializeField]
    string m_damagedEffect;
    public string DamagedEffect { get { return m_damagedEffect; } set { m_damagedEffect = value; } }
    [SerializeField]
    string m_basePrefabName;
    public string BasePrefabName { get { return m_basePrefabName; } set { m_basePrefabName = value; } }
    [SerializeField]
    string m_standEffect;
    public string StandEffect { get { return m_standEffect; } set { m_standEffect = value; } }
    [SerializeField]
    string m_residualEffect;
    public string ResidualEffect { get { return m_residualEffect; } set { m_residualEffect = value; } }
    /// <summary>
    /// The serialized plain copy; Damage reads it only to fill the obscured copy.
    /// </summary>
    [SerializeField]
    int m_damage;
    /// <summary>
    /// Not serialized; filled from the plain copy on first read if the Damage setter has not run.
    /// </summary>
    ObscuredInt m_odamage;
    /// <summary>
    /// Marked NonSerialized, so it is false after every load or construction, which makes the next
    /// Damage read run the copy. Without this check the obscured copy would never receive the
    /// loaded value.
    /// </summary>
    [System.NonSerialized]
    bool m_odamageSet;
    /// <summary>
    /// Trace: loaded with m_damage 120, the first get sees the flag false, copies 120 into
    /// m_odamage, sets the flag and returns 120. A later set of 150 writes both copies and the
    /// flag, so the serialized field matches for the next save.
    /// </summary>
    public int Damage { get { if (!m_odamageSet) { m_odamage = m_damage; m_odamageSet = true; } return m_odamage; } set { m_damage = value; m_odamage = value; m_odamageSet = true; } }
    [SerializeField]
    string m_skeletonAnimationPath;
    public string SkeletonAnimationPath { get { return m_skeletonAnimationPath; } set { m_skeletonAnimationPath = value; } }
    /// <summary>
    /// Collider and block-box centre and size are kept as raw text; nothing in this class parses
    /// them, so the code that reads them defines their format.
    /// </summary>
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
    string m_blockBoxTag;
    public string BlockBoxTag { get { return m_blockBoxTag; } set { m_blockBoxTag = value; } }
    [SerializeField]
    string m_blockBoxCenter;
    public string BlockBoxCenter { get { return m_blockBoxCenter; } set { m_blockBoxCenter = value; } }
    [SerializeField]
    string m_blockBoxSize;
    public string BlockBoxSize { get { return m_blockBoxSize; } set { m_blockBoxSize = value; } }
    [SerializeField]
    int m_compensation;
    public int Compensation { get { return m_compensation; } set { m_compensation = value; } }
    [SerializeField]
    int m_dropId;
    public int DropId { get { return m_dropId; } set { m_dropId = value; } }
    [SerializeField]
    string m_isChangeCollider;
    /// <summary>
    /// The property name drops the field's 'is' prefix, but it still returns a string, not a bool.
    /// </summary>
    public string ChangeCollider { get { return m_isChangeCollider; } set { m_isChangeCollider = value; } }
}
