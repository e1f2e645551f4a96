/*
 * Turns a hit into a delayed follow-up bullet. It records the hit transform, waits delayFileTime
 * seconds in a coroutine, spawns the bullet named BulletName and places it through
 * GPositionSetter, with this component as the info source. Every attack stat is forwarded from the
 * IGKeepAttack stored by OnSetInfo, so that info must be set before anything reads them. With
 * _waitMessage set, direct hits are ignored and the spawn starts only when a sibling sends the
 * DoActionMessage message, as TriggerSpinePlay does after its animation completes.
 */
using System.Collections;
using UnityEngine;

public class TriggerAffterAttack : GTriggerAction, IGSetPositionInfo, IGTargetInfo, IGObjectHitTriggerInfo, IGKeepAttack, IGAreaAttackInfo
{
    public string BulletName;
    public bool ForceDepth = false;
    public Transform _targetTrans;
	IGKeepAttack _hitInfo;
	IGAreaAttackInfo _areaAttackInfo;
    Bullet.EOwnerType _bulletType;

    public Bullet.EOwnerType BulletType { get { return _bulletType; } }


    [SerializeField]
    protected bool _waitMessage=false;

    void Awake()
    {
        // Creates one bullet of this name at load and puts it away at once. It is deactivated when
        // its auto-despawner has IsDisableDespawn set, and otherwise returned to the MSBullet
        // pool.
        GameObject obj = MSObjectGenerator.Instance.GenerateBullet(BulletName);
        if (obj.GetComponent<GObjectAutoDespawner>() && obj.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
        {
            obj.SetActive(false);
        }
        else
        {
            SpawnManager.Despawn(EPoolTypes.MSBullet, obj.transform);
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Disabling cancels a pending MoveDelay, so no bullet spawns for a hit whose delay has not
        // yet run out.
        StopAllCoroutines();
    }


	protected virtual void OnSetInfo(IGKeepAttack info)
    {
        _tags = info.TargetTags.ConvertHitTags();
		_hitInfo = info;
		// Null when info carries no area data; AreaSize then falls back to 100.
		_areaAttackInfo = info as IGAreaAttackInfo;
        // MSWeapon sources mark bullets as Weapon; every other source counts as Skill.
        if (info is MSWeapon)
        {
            _bulletType = Bullet.EOwnerType.Weapon;
        }
        else
        {
            _bulletType = Bullet.EOwnerType.Skill;
        }
    }
    

    public override void DoAction(Transform other)
    {
        if (_waitMessage)
        {
            return;
        }
        RealDoAction(other);
    }


    /// <summary>
    /// Reached by name through SendMessage, so renaming it silently breaks the _waitMessage path.
    /// </summary>
    void DoActionMessage(Transform other)
    {
        RealDoAction(other);
    }

    protected virtual void RealDoAction(Transform other)
    {
        // A coroutine cannot start on an inactive object, so the hit is dropped.
        if (!gameObject.activeInHierarchy)
            return;
        // While IsExecuted is false, each hit records its target and starts a spawn; the base call
        // runs either way.
        if (!IsExecuted)
        {
            _targetTrans = other;
            
           StartCoroutine(MoveDelay());
        }
        base.DoAction(other);
    }

    public float SpawnDepth = -1.1F;
    public float delayFileTime = 0;

    private IEnumerator MoveDelay()
    {
        if (delayFileTime != 0)
        { 
            yield return new WaitForSeconds(delayFileTime);
        }
        GameObject go=null;
        MSSkill skill = _hitInfo as MSSkill;
        if(skill!=null)
        {
            go = skill.GenerateSkillBullet(BulletName);
        }
        else
        {
            go = MSObjectGenerator.Instance.GenerateBullet(BulletName);
        }

        Vector3 pos = transform.position; 
        
        if (_targetTrans == null)
        {
            // With no target, the bullet aims at this trigger's own position.
            this._targetPosition= pos;
        }
        else
        {
            this._targetPosition=_targetTrans.position;
        }

        // Ground targets and ForceDepth use SpawnDepth as an absolute z. Otherwise SpawnDepth
        // offsets the target's z (or this trigger's z when there is no target), so target z 2 and
        // SpawnDepth -1.1 give 0.9.
        if (ForceDepth || (_targetTrans != null && _targetTrans.tag.IsGround()))
        {
            pos.z = SpawnDepth;
        }
        else
        {
            pos.z = this._targetPosition.z + SpawnDepth;
        }

        Quaternion qu = Quaternion.identity;
        GPositionSetter.SetPosition<TriggerAffterAttack>(go, this, pos, qu);     
    }

    public Vector3 StartPosition
    {
        get
        {
            return transform.position;
        }
    }

    public Transform StartTrans
    {
        get
        {
            return transform;
        }
    }

    public Transform TargetTrans
    {
        get
        {
            return _targetTrans;
        }
    }

    /// <summary>
    /// Filled only inside MoveDelay after the delay ends, so TargetPosition holds the previous
    /// value until then.
    /// </summary>
    public Vector3 _targetPosition;
    public Vector3 TargetPosition
    {
        get
        {
            return _targetPosition;
        }
    }

    public IGBaseicState SourceObject
    {
        get
        {
			// This and the pass-through properties below read _hitInfo directly and throw if
			// OnSetInfo has not run.
			return _hitInfo.SourceObject;
        }
    }

    public EWeaponAttackTypes AttackType
    {
        get
        {
			return _hitInfo.AttackType;
        }
    }

    public string WeaponDieSkeleton
    {
        get
        {
			return _hitInfo.WeaponDieSkeleton;
        }
    }

    public string WeaponDieAni
    {
        get
        {
			return _hitInfo.WeaponDieAni;
        }
    }

    public string WeaponDieEffect
    {
        get
        {
			return _hitInfo.WeaponDieEffect;
        }
    }

    public int Damage
    {
        get
        {
			return _hitInfo.Damage;
        }
    }

    public float CriticalDamagePercent
    {
        get
        {
			return _hitInfo.CriticalDamagePercent;
        }
    }

    public int AttackerLevel
    {
        get
        {
			return _hitInfo.AttackerLevel;
        }
    }

    public float FireRate
    {
        get
        {
			return _hitInfo.FireRate;
        }
    }

    public int WeaponDamageCorrect
    {
        get
        {
			return _hitInfo.WeaponDamageCorrect;
        }
    }

    public int SkillPower
    {
        get
        {
			return _hitInfo.SkillPower;
        }
    }

    public int ReducePercent
    {
        get
        {
			return _hitInfo.ReducePercent;
        }
    }

    public int Critical
    {
        get
        {
	        return _hitInfo.Critical;
        }
    }

    public int KeepAttackDamage
    {
        get
        {
			return _hitInfo.KeepAttackDamage;
        }
    }


    public EObjectTags TargetTags
    {
        get
        {
        	return _hitInfo.TargetTags;
        }
    }

    public EObjectTags SourceTargetTags
    {
        get
        {
			return _hitInfo.SourceTargetTags;
        }
    }

    public int DebuffPercent
    {
        get
        {
			return _hitInfo.DebuffPercent;
        }
    }

    public int MinDamagePercent
    {
        get
        {
			return _hitInfo.MinDamagePercent;
        }
    }

    public int MaxDamagePercent
    {
        get
        {
			return _hitInfo.MaxDamagePercent;
        }
    }

    public int CurrentFloor
    {
        get
        {
			return _hitInfo.CurrentFloor;
        }
    }

    public int DebuffStatus
    {
        get
        {
			return _hitInfo.DebuffStatus;
        }
    }

    public int MSObjectType
    {
        get
        {
	        return _hitInfo.MSObjectType;
        }
    }

    /// <summary>
    /// Gets the keep attack time.
    /// </summary>
    public float KeepAttackTime
    {
        get
        {
            return _hitInfo.KeepAttackTime;
        }
    }

    public int AreaSize
    {
        get
        {
			if(_areaAttackInfo!=null)
			{
				return _areaAttackInfo.AreaSize;
			}

			return 100;
        }
    }
}
