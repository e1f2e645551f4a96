/*
 * Base for skill objects. It stores the MSSkill handed to OnSetInfo and exposes that skill's
 * values through the movement, position, target, trigger, hit, keep-attack and area info
 * interfaces. Bullets and movers can therefore read skill stats through one object. Subclasses
 * override the virtual members, such as speed, start position and target, to supply their own
 * values. Nearly every getter reads _skill, so OnSetInfo must run before any of them is used.
 */
using UnityEngine;

public class SkillInterface : MonoBehaviour, IGSetPositionInfo, IGTargetInfo, IGDircetionMoveInfo, IGTargetMoveInfo, IGObjectTriggerInfo, IGObjectHitTriggerInfo, IGKeepAttack,IGAreaAttackInfo
{
	public string Bullet_Name;

    protected MSSkill _skill;

    public string BulletName
    {
        get { return Bullet_Name; }
        set { Bullet_Name = value; }
    }

    public MSSkill Skill
    {
        get { return _skill; }
    }

    /// <summary>
    /// Subclasses call this first so that _skill is set before their own setup reads it.
    /// </summary>
    protected virtual void OnSetInfo(MSSkill skill)
    {
        _skill = skill;
    }

    #region IGDircetionMoveInfo ,IGTargetMoveInfo
    public virtual float Speed
    {
        get { return _skill.Speed; }
    }
    #endregion

    #region GSetPositionInfo

    public virtual Quaternion StartRotation
    {
        get { return _skill.StartRotation; }
    }

    public virtual Vector3 StartPosition
    {
        get { return _skill.StartPosition; }
    }

    public virtual Transform StartTrans
    {
        get { return _skill.StartTrans; }
    }
    #endregion


    public int KeepAttackDamage
    {
        get { return _skill.KeepAttackDamage; }
    }

    public virtual EObjectTags TargetTags
    {
        get { return _skill.TargetTags; }
    }
    public EObjectTags SourceTargetTags
    {
        get { return _skill.SourceTargetTags; }
    }
    public virtual IGBaseicState SourceObject
    {
        get { return _skill.SourceObject; }
    }
    public virtual EWeaponAttackTypes AttackType
    {
        get { return _skill.AttackType; }
    }

    public string WeaponDieSkeleton
    {
        get { return _skill.WeaponDieSkeleton; }
    }

    public string WeaponDieAni
    {
        get { return _skill.WeaponDieAni; }
    }

    public string WeaponDieEffect
    {
        get { return _skill.WeaponDieEffect; }
    }

    public virtual int Damage
    {
        get { return _skill.Damage; }
    }

    public int MinDamagePercent
    {
        get { return _skill.MinDamagePercent; }
    }

    public int AttackerLevel
    {
        get { return _skill.AttackerLevel; }
    }

    /// <summary>
    /// This always returns 1. A subclass that declares its own public FireRate field hides this
    /// property instead of overriding it, so code reading the skill through this class or its
    /// interfaces still gets 1.
    /// </summary>
    public float FireRate
    {
        get { return 1f; }
    }

    public int WeaponDamageCorrect
    {
        get { return _skill.WeaponDamageCorrect; }
    }

    public int MaxDamagePercent
    {
        get { return _skill.MaxDamagePercent; }
    }

    public int SkillPower
    {
        get { return _skill.SkillPower; }
    }

    public int ReducePercent
    {
        get { return _skill.ReducePercent; }
    }

    public int Critical
    {
        get
        {
            return _skill.Critical;
        }
    }
    public virtual float CriticalDamagePercent
    {
        get
        {
            return _skill.CriticalDamagePercent;
        }
    }
    public virtual int DebuffPercent
    {
        get { return _skill.DebuffPercent; }
    }

    /// <summary>
    /// This needs _skill.State to be set.
    /// </summary>
    public int CurrentFloor
    {
        get
        {
            return _skill.State.CurrentFloor;
        }
    }

    /// <summary>
    /// This always reports 0 for every skill.
    /// </summary>
    public int DebuffStatus
    {
        get
        {
            return 0;
        }
    }
    public int MSObjectType
    {
        get { return _skill.MSObjectType; }
    }

    public virtual Transform TargetTrans
    {
        get
        {
            return _skill.TargetTrans;
        }
    }
    public virtual Vector3 TargetPosition
    {
        get
        {
            return _skill.TargetPosition;
        }
    }

    public virtual float KeepAttackTime
    {
        get
        {
            return _skill.KeepAttackTime;
        }
    }

    /// <summary>
    /// Reads DamageRadius straight from the skill property, so it needs Property to be set.
    /// </summary>
    public int AreaSize{
        get{
            return _skill.Property.DamageRadius;
        }
    }
    /// <summary>
    /// Creates one bullet ahead of use, then deactivates it when its auto-despawner has
    /// IsDisableDespawn set, or returns it to the bullet pool otherwise. It does nothing for an
    /// empty name or a null bullet.
    /// </summary>
    protected void CreateBullet()
    {
        if (!string.IsNullOrEmpty(this.BulletName))
        {
            GameObject bullet = MSObjectGenerator.Instance.GenerateBullet(this.BulletName);
			if (bullet != null) {
				//设置子弹休眠
				if (bullet.GetComponent<GObjectAutoDespawner> () && bullet.GetComponent<GObjectAutoDespawner> ().IsDisableDespawn)
					bullet.SetActive (false);
				else
					SpawnManager.Despawn (EPoolTypes.MSBullet, bullet.transform);
			}
        }
    }
}
