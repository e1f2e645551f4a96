/*
 * Holds the shared runtime state of a scene object; subclasses fill it in for heroes, items, lifts
 * and NPCs. It finds its MSGameObject owner in the hierarchy and caches helper components when
 * enabled. Transform, sector and component-object lookups are forwarded to that owner. Buff values
 * for power, defence, critical, healing, immunity, freezing and defence buffs are kept here, and
 * subclass stat getters combine them with base stats. Subclass Info setters call
 * LoadSkeletonAnimation and SetCapsuleCollier to set up the Spine model and colliders from config
 * data. The Notice methods pass hit, injury and death events to the owner's component object as
 * messages.
 */
using System;
using Spine;
using UnityEngine;

public class MSGameObjectData : MonoBehaviour, IGBaseicState, IGSearchObject, IGBuff
{
    /// <summary>
    /// Receives HP as a fraction of max HP, which MSHeroData's HP setter raises; for example, 50 of
    /// 200 gives 0.25.
    /// </summary>
    public delegate void SetHP(float _hpRate);

    public delegate void SetLevel(string _stratum, int _lev, int _enchant);

    public MSGameObjectData.SetHP OnSetHP;
    public MSGameObjectData.SetLevel OnSetLevel;
    protected EObjectTags m_tag;
    private MSGameObject m_owner;
    private int m_powerUp;
    private float m_powerNumUp;
    private float m_criticalUp;
    private int m_defenceUp;
    private string m_skinName = string.Empty;
    private bool m_immune;
    private bool m_ignoreMelee;
    private bool m_isFrozen;
    private ActionTimeZero m_timeZero;
    private ActionMicrowave m_microwave;
    private ActionPassiveBuff m_actionPassiveBuff;
    private PlayNumberFont m_playNumber;
    /// <summary>
    /// Defaults to 1, and OnEnable does not reset it.
    /// </summary>
    private float m_alivemodePowerUP = 1f;
    /// <summary>
    /// Created once per component and then reset, not replaced, on enable and disable, so
    /// references handed out by the DebufDamageBonusData property stay valid.
    /// </summary>
    private DebufDamageBonusData debufDamageBonusData = new DebufDamageBonusData();

    public ActionPassiveBuff ActionPassiveBuff
    {
        get
        {
            // Looked up lazily if this is read before OnEnable has cached it; a null result is
            // searched for again on every read.
            if (m_actionPassiveBuff == null)
            {
                m_actionPassiveBuff = GComponentUtil.GetComponentInMSComponentObject<ActionPassiveBuff>(this.transform);
            }

            return m_actionPassiveBuff;
        }

        set { m_actionPassiveBuff = value; }
    }

    public string SkinName
    {
        get
        {
            return m_skinName;
        }

        set
        {
            m_skinName = value;
        }
    }

    public bool IgnoreMelee
    {
        get
        {
            return m_ignoreMelee;
        }

        set
        {
            m_ignoreMelee = value;
        }
    }

    public DebufDamageBonusData DebufDamageBonusData
    {
        get
        {
            return debufDamageBonusData;
        }
    }

    /// <summary>
    /// 获得当前的节点的MSGameObject组件，用来获取角色的相关信息。
    /// </summary>
    /// <value>The owner.</value>
    public MSGameObject Owner
    {
        get
        {
            // Resolved lazily from the hierarchy, and OnEnable also assigns it. SetDropController
            // and the Notice methods read m_owner directly, so they depend on this having run
            // first.
            if (m_owner == null)
            {
                m_owner = MSUtil.FindComponentInChildren_Parent<MSGameObject>(gameObject);
            }

            return m_owner;
        }
        set
        {
            m_owner = value;
        }
    }

    public EObjectTags ObjectTag
    {
        get
        {
            return m_tag;
        }
        set
        {
            m_tag = value;
        }
    }

    protected virtual int OriginalDefence
    {
        get
        {
            return 0;
        }
    }

    protected virtual int OriginalPower
    {
        get
        {
            return 0;
        }
    }

    public virtual int Level
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the hp.
    /// </summary>
    /// <value>The hp.</value>
    public virtual int HP
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the max hp.
    /// </summary>
    /// <value>The max hp.</value>
    public virtual int MaxHP
    {
        get;
        set;
    }

    /// <summary>
    /// 基本伤害
    /// </summary>
    /// <value>The power.</value>
    public virtual int Damage
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the critical damage.
    /// </summary>
    /// <value>The critical damage.</value>
    public virtual int CriticalDamage
    {
        get;
        set;

    }

    /// <summary>
    /// Gets or sets the defence.
    /// </summary>
    /// <value>The defence.</value>
    public virtual int Defence
    {
        get
        {
            return 0;
        }
        set
        {
        }
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="MSGameObjectData"/> enable hit.
    /// </summary>
    /// <value><c>true</c> if enable hit; otherwise, <c>false</c>.</value>
    public virtual bool EnableHit
    {
        get
        {
            // Anything with HP above zero can be hit; zero or negative HP cannot.
            if (HP > 0)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Gets or sets the cost.
    /// </summary>
    /// <value>The cost.</value>
    public virtual int Cost
    {
        get
        {
            return 0;
        }
        set
        {
        }
    }

    public int CurSectorID
    {
        get
        {
            return Owner.CurSectorID;
        }
    }

    /// <summary>
    /// Gets the move speed.
    /// </summary>
    /// <value>The move speed.</value>
    public virtual float MoveSpeed
    {
        get
        {
            return 0;
        }
        set
        {
        }
    }

    public int CurrentFloor
    {
        get;
        set;
    }

    public int MSObjectType
    {
        get;
        set;
    }

    public virtual Transform MainTransform
    {
        get
        {
            return this.Owner.CachedTrans;
        }
    }

    public virtual int Sector
    {
        get
        {
            return 0;
        }
    }

    public virtual bool IgnoreSearch
    {
        get
        {
            return true;
        }
        set
        {
        }
    }

    public virtual Transform SearchTransform
    {
        get
        {
            return Owner.Center;
        }
    }

    public virtual IGBaseicState State
    {
        get
        {
            return this;
        }
    }

    /// <summary>
    /// Gets the components object.
    /// </summary>
    /// <value>The components object.</value>
    public GameObject ComponentsObject
    {
        get
        {
            return Owner.ComponentsObject;
        }
    }

    /// <summary>
    /// Gets or sets the power up.
    /// </summary>
    /// <value>The power up.</value>
    public int PowerUp
    {
        get
        {
            return m_powerUp;
        }
        set
        {
            m_powerUp = value;
        }
    }

    public float PowerNumUp
    {
        get
        {
            return m_powerNumUp;
        }
        set
        {
            m_powerNumUp = value;
        }
    }

    public float CriticalUp
    {
        get
        {
            return m_criticalUp;
        }
        set
        {
            m_criticalUp = value;
        }
    }

    public int DefenceUp
    {
        get
        {
            return m_defenceUp;
        }
        set
        {
            // Stores a percentage of OriginalDefence rather than the raw value, truncated toward
            // zero: with OriginalDefence 200, assigning 15 stores 30. The base OriginalDefence is
            // 0, so the stored bonus stays 0 unless a subclass overrides it.
            float calc = value * 0.01f * OriginalDefence;
            m_defenceUp = (int)calc;
        }
    }

    public int HpUp
    {
        set
        {
            // Heals by a percentage of MaxHP: 10 with MaxHP 333 gives 33.3, so HP rises by the
            // truncated 33 while the popup shows +33.3.
            float updatevalue = value * (float)MaxHP / 100f;
            HP += (int)updatevalue;
            //播放数字动画
            this.PlayDamageFont(updatevalue);

            // The clamp runs after the popup, so overhealing still shows the full amount. There is
            // no lower bound, so a negative value can take HP below zero.
            if (HP > MaxHP)
            {
                HP = MaxHP;
            }
        }
    }

    public int ForceHpUp
    {
        set
        {
            // Adds an absolute amount instead of a percentage, with the same clamp to MaxHP
            // afterwards.
            HP += value;
            this.PlayDamageFont(value);
            if (HP > MaxHP)
            {
                HP = MaxHP;
            }
        }
    }


    public bool IsDamageBlock
    {
        get;
        set;
    }

    /// <summary>
    /// Set by scripts, and true as well while a freeze action holds the object.
    /// </summary>
    public bool IsFrozen
    {
        get
        {
            if (m_isFrozen)
            {
                return true;
            }

            // Searched on every read, so when a freeze action ends this returns false again
            // without anyone resetting m_isFrozen.
            ActionFreeze freeze = GComponentUtil.GetComponentInMSComponentObject<ActionFreeze>(this.transform);
            return freeze != null && freeze.IsFreeze;
        }
        set
        {
            m_isFrozen = value;
        }
    }

    public int DefenceBuff
    {
        get
        {
            // Time-zero invincibility takes precedence over a microwave buff. The getter only sees
            // components cached by the setter, so it returns 0 until something has been assigned.
            if (m_timeZero != null && m_timeZero.IsInvincible)
            {
                return 1;
            }

            if (m_microwave != null && m_microwave.DefenceBuff > 0)
            {
                return m_microwave.DefenceBuff;
            }

            return 0;
        }
        set
        {
            // A value of 1 enables ActionTimeZero, and any other nonzero value enables
            // ActionMicrowave, each found among the children. A value of 0 does nothing, so it
            // never disables a running buff. The number itself is not stored; the getter reads the
            // buff back from the component.
            if (value == 1)
            {
                m_timeZero = GetComponentInChildren<ActionTimeZero>();
                if (m_timeZero != null)
                {
                    m_timeZero.enabled = true;
                }
            }
            else if (value != 0)
            {
                m_microwave = GetComponentInChildren<ActionMicrowave>();
                if (m_microwave != null)
                {
                    m_microwave.enabled = true;
                }
            }
        }
    }

    public bool Immune
    {
        get
        {
            return m_immune;
        }

        set
        {
            m_immune = value;
        }
    }

    public float AliveModePowerUp
    {
        get
        {
            return m_alivemodePowerUP;
        }

        set
        {
            m_alivemodePowerUP = value;
        }
    }

    public virtual bool IgnoreTarget
    {
        get
        {
            return true;
        }
        set
        {
        }
    }

    protected virtual void OnEnable()
    {
        // Runs on every enable. Only the integer power and defence bonuses are zeroed; PowerNumUp,
        // CriticalUp, Immune and AliveModePowerUp keep their earlier values.
        m_powerUp = 0;
        m_defenceUp = 0;
        // PlayDamageFont relies on this lookup, and without a PlayNumberFont heal popups are
        // skipped.
        m_playNumber = MSUtil.FindComponentInChildren_Parent<PlayNumberFont>(gameObject);
        Owner = MSUtil.FindComponentInChildren_Parent<MSGameObject>(gameObject);
        m_actionPassiveBuff = GComponentUtil.GetComponentInMSComponentObject<ActionPassiveBuff>(this.transform);
        // Converts this GameObject's Unity tag string into an EObjectTags value.
        m_tag = EObjectTagsExtensions.ConvertTag(this.tag);
        debufDamageBonusData.reset();
    }

    protected virtual void OnDisable()
    {
        debufDamageBonusData.reset();
    }

    /// <summary>
    /// Swaps the owner's Spine model to the asset loaded from defaultPath + animationPath, for
    /// example "NPC/" followed by the configured path. It returns true only when the model, the
    /// asset and the skeleton data all exist; otherwise nothing is changed.
    /// </summary>
    protected bool LoadSkeletonAnimation(string defaultPath, string animationPath)
    {
        SkeletonAnimation _skeletonAnimation = Owner.MainModel;

        if (_skeletonAnimation != null)
        {
            SkeletonDataAsset skeletonAsset = Resource.Load<SkeletonDataAsset>(defaultPath + animationPath);
            if (skeletonAsset != null)
            {
                Spine.SkeletonData data = skeletonAsset.GetSkeletonData(true);
                if (data != null)
                {
                    // SkinName must be set before this runs. If no skin in the data has that name,
                    // the initial skin is set to null.
                    int skinIndex = data.Skins.FindIndex((Spine.Skin rhs) =>
                    {
                        return rhs.Name == m_skinName;
                    });
                    _skeletonAnimation._animationName = null;
                    if (skinIndex >= 0)
                    {
                        _skeletonAnimation.initialSkinName = m_skinName;
                    }
                    else
                    {
                        _skeletonAnimation.initialSkinName = null;
                    }

                    
                    _skeletonAnimation.skeletonDataAsset = skeletonAsset;
                    _skeletonAnimation.Update();
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Applies one set of capsule settings to each capsule collider in the hierarchy that belongs
    /// to this Owner, scaled by role. Body tags and the DetectRayTarget layer get the values as
    /// given, DetectRayTouch gets 1.5 times and DetectRayAttackLine gets 0.7 times. With radius 0.4
    /// and height 2, touch colliders get 0.6 and 3, and attack-line colliders get 0.28 and 1.4.
    /// Colliders matching none of these are left alone.
    /// </summary>
    public void SetCapsuleCollier(string _center, float _radius, float _height, int _direction)
    {
        CapsuleCollider[] capsuleColliders = MSUtil.FindComponentsInChildren_Parent<CapsuleCollider>(gameObject);
        for (int i = 0; i < capsuleColliders.Length; i++)
        {
            // Tags are checked before layers, so a collider with one of these four tags on a
            // detect layer gets unscaled values. EnemyBody, however, is tested last, so a detect
            // layer takes priority over it.
            if (capsuleColliders[i].gameObject.CompareTag("HeroBody")
                || capsuleColliders[i].gameObject.CompareTag("SlugBody")
                || capsuleColliders[i].gameObject.CompareTag("BlueTeamBody")
                || capsuleColliders[i].gameObject.CompareTag("RedTeamBody"))
            {
                // Only colliders whose nearest MSGameObject is this Owner are changed; any others
                // in the list are skipped.
                if (IsSameOwner(capsuleColliders[i].gameObject))
                {
                    // The center string is parsed again for each matching collider. A malformed
                    // string throws, leaving the colliders after it unchanged.
                    capsuleColliders[i].center   = ParseStringToVector3(_center);
                    capsuleColliders[i].radius   = _radius;
                    capsuleColliders[i].height   = _height;
                    capsuleColliders[i].direction = _direction;
                }
            }
            else if (capsuleColliders[i].gameObject.layer == LayerMask.NameToLayer("DetectRayTarget"))
            {
                if (IsSameOwner(capsuleColliders[i].gameObject))
                {
                    capsuleColliders[i].center   = ParseStringToVector3(_center);
                    capsuleColliders[i].radius   = _radius;
                    capsuleColliders[i].height   = _height;
                    capsuleColliders[i].direction = _direction;
                }
            }
            else if (capsuleColliders[i].gameObject.layer == LayerMask.NameToLayer("DetectRayTouch"))
            {
                if (IsSameOwner(capsuleColliders[i].gameObject))
                {
                    capsuleColliders[i].center   = ParseStringToVector3(_center);
                    capsuleColliders[i].radius   = _radius * 1.5f;
                    capsuleColliders[i].height   = _height * 1.5f;
                    capsuleColliders[i].direction = _direction;
                }
            }
            else if (capsuleColliders[i].gameObject.layer == LayerMask.NameToLayer("DetectRayAttackLine"))
            {
                if (IsSameOwner(capsuleColliders[i].gameObject))
                {
                    capsuleColliders[i].center   = ParseStringToVector3(_center);
                    capsuleColliders[i].radius   = _radius * 0.7f;
                    capsuleColliders[i].height   = _height * 0.7f;
                    capsuleColliders[i].direction = _direction;
                }
            }
            else if (capsuleColliders[i].gameObject.CompareTag("EnemyBody"))
            {
                if (IsSameOwner(capsuleColliders[i].gameObject))
                {
                    capsuleColliders[i].center   = ParseStringToVector3(_center);
                    capsuleColliders[i].radius   = _radius;
                    capsuleColliders[i].height   = _height;
                    capsuleColliders[i].direction = _direction;
                }
            }
        }
    }

    /// <summary>
    /// A dropId of 0 removes any existing DropController. Any other id adds one to the owner's
    /// component object if it is missing, then passes it the drop id and maxHp.
    /// </summary>
    public void SetDropController(int dropId, int maxHp)
    {
        // Uses m_owner directly, so Owner must already be resolved. The component is looked up by
        // its type name.
        DropController dropController = m_owner.ComponentsObject.GetComponent(typeof(DropController).Name) as DropController;
        if (dropId == 0)
        {
            if (dropController != null)
            {
                GameObject.Destroy(dropController);
            }
            return;
        }
        else
        {
            if (dropController == null)
            {
                dropController = m_owner.ComponentsObject.AddComponent<DropController>();
            }
        }
        if (dropController != null)
        {
            dropController.SetDropData(dropId, maxHp);

        }
    }

    public void NoticeOnBeHitEnter()
    {
        // DontRequireReceiver means no error is raised when no component on the object handles the
        // message.
        m_owner.ComponentsObject.SendMessage("OnBeHitEnter", SendMessageOptions.DontRequireReceiver);
    }

    public void NoticeOnInjuredEnter(int reduceHp)
    {
        m_owner.ComponentsObject.SendMessage("OnInjuredEnter", reduceHp, SendMessageOptions.DontRequireReceiver);
    }

    public void NoticeOnDeathEnter()
    {
        m_owner.ComponentsObject.SendMessage("OnDeathEnter", SendMessageOptions.DontRequireReceiver);
    }

    private bool IsSameOwner(GameObject _gameObject)
    {
        // Compares the MSGameObject found from the given object with this Owner by reference.
        MSGameObject owner = MSUtil.FindComponentInChildren_Parent<MSGameObject>(_gameObject);
        if (Owner == owner)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Parses a slash-separated "x/y/z" string; for example, "0/1.5/0" gives (0, 1.5, 0). A null
    /// string gives Vector3.zero. Fewer than three parts, or a part that is not a number, throws.
    /// float.Parse follows the current culture's decimal separator.
    /// </summary>
    protected Vector3 ParseStringToVector3(string _string)
    {
        if (_string == null)
        {
            return Vector3.zero;
        }

        string[] temp = _string.Split('/');
        return new Vector3() { x = float.Parse(temp[0]), y = float.Parse(temp[1]), z = float.Parse(temp[2]) };
    }

    public virtual int ReducePercent
    {
        get
        {
            return 0;
        }
    }

    public virtual int Critical 
    {
        get
        {
            return 0;
        }
    }

    private void OnDamageBonusInit(float addDamagePercent, float maxAddDamagePercent, float time, string effectName, int percent, EObjectTags tag)
    {
        // Arms the debuff damage bonus with the given values, setting IsOpen.
        debufDamageBonusData.open(addDamagePercent, maxAddDamagePercent, time, effectName, percent);
    }

    /// <summary>
    /// Takes an object so that an int or a fractional float is shown exactly as passed, as green
    /// text prefixed with a plus sign.
    /// </summary>
    protected void PlayDamageFont(object _hp)
    {
        if (m_playNumber != null)
        {
            m_playNumber.Play(string.Format("+{0}", _hp), Color.green, false, 0.5f, 20);
        }
    }
}
