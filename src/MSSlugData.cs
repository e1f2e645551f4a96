using UnityEngine;


/// <summary>
/// Slug (vehicle) data: the table row (Info) and the bag card (SlugInfo) give the stats, which
/// runtime buffs, the flood attack power-up and slug set effects then adjust.
/// </summary>
public class MSSlugData : MSGameObjectData, IFlyHeight, IStateEffect, IGBuff
{
    [SerializeField]
    private MSSlugInfo m_msSlugInfo;
    private BagSlugInfo m_slugInfo;

    private int m_maxHP;
    private int m_finalHP;
    private int m_finalDamage;
    private int m_finalDefence;
    private int m_finalCrit;
    private int m_level = 1;
    private int m_floodAttckPowerUp;
    private float m_moveSpeed;
    private float m_searchRadius;
    public static string s_dustEffectName = "FX_Character_Move_Dust";

    /// <summary>
    /// Set by scripts for slugs made by the object generator rather than from a bag card.
    /// </summary>
    public bool IsCreateGeneratorData { get; set; }

    public override int HP
    {
        get { return m_finalHP; }
        set
        {
            m_finalHP = value;
            if (OnSetHP != null && m_maxHP > 0)
            {
                OnSetHP(m_finalHP / (float)m_maxHP);
            }
        }
    }

    public override int MaxHP
    {
        get { return m_maxHP; }
        set { m_maxHP = value; }
    }

    public override int Level
    {
        get { return m_level; }
    }

    protected override int OriginalDefence
    {
        get { return m_finalDefence; }
    }

    /// <summary>
    /// Base damage plus buffs, raised by FloodAttckPowerUp percent while a flood attack runs.
    /// </summary>
    public override int Damage
    {
        get { return (int)((m_finalDamage + PowerUp + PowerNumUp) * (100 + m_floodAttckPowerUp) * 0.01f); }
        set { m_finalDamage = value; }
    }

    /// <summary>
    /// The base damage before buffs.
    /// </summary>
    public int FinalDamage
    {
        get { return m_finalDamage; }
        set { m_finalDamage = value; }
    }

    public override int Defence
    {
        get { return m_finalDefence + DefenceUp; }
        set { m_finalDefence = value; }
    }

    public override float MoveSpeed
    {
        get { return m_moveSpeed; }
        set { m_moveSpeed = value; }
    }

    public float SearchRadius
    {
        get { return m_searchRadius; }
        set { m_searchRadius = value; }
    }

    /// <summary>
    /// Damage percent added during a slug flood attack; 0 when none runs.
    /// </summary>
    public int FloodAttckPowerUp
    {
        get { return m_floodAttckPowerUp; }
        set { m_floodAttckPowerUp = value; }
    }

    public override int Critical
    {
        get { return (int)(m_finalCrit + CriticalUp); }
    }

    /// <summary>
    /// The slug table row; setting it names the owner and takes the row's HP, speed and search
    /// radius.
    /// </summary>
    public MSSlugInfo Info
    {
        get { return m_msSlugInfo; }
        set
        {
            m_msSlugInfo = value;
            if (m_msSlugInfo == null)
            {
                return;
            }

            Owner.name = m_msSlugInfo.Name;
            Owner.ID = m_msSlugInfo.SlugIndex;
            m_maxHP = (int)m_msSlugInfo.HP;
            m_moveSpeed = m_msSlugInfo.MoveSpeed;
            m_searchRadius = m_msSlugInfo.SearchRadius;
        }
    }

    /// <summary>
    /// The bag card of this slug; its stats are applied by SetAttribute.
    /// </summary>
    public BagSlugInfo SlugInfo
    {
        get { return m_slugInfo; }
        set { m_slugInfo = value; }
    }

    /// <summary>
    /// Loads the skeleton and sizes the colliders from Info.
    /// </summary>
    public void InitSlug()
    {
        if (m_msSlugInfo == null)
        {
            return;
        }

        m_msSlugInfo.Init();
        LoadSkeletonAnimation("Slugs/", m_msSlugInfo.SkeletonAnimationPath);
        SetCapsuleCollier(m_msSlugInfo.ColliderCenter, m_msSlugInfo.ColliderRadius, m_msSlugInfo.ColliderHeight, m_msSlugInfo.ColliderDirection);
    }

    public void SetSlugData(BagSlugInfo slugData)
    {
        m_slugInfo = slugData;
        SetAttribute();
    }

    /// <summary>
    /// Takes HP, damage, defence, critical and level from the bag card; the slug starts at full HP.
    /// </summary>
    public void SetAttribute()
    {
        if (m_slugInfo == null)
        {
            return;
        }

        m_finalDamage = (int)m_slugInfo.damage;
        m_finalDefence = (int)m_slugInfo.defence;
        m_finalCrit = (int)m_slugInfo.crit;
        m_level = m_slugInfo.level;
        m_maxHP = (int)m_slugInfo.hp;
        HP = m_maxHP;
    }

    /// <summary>
    /// Applies the slug set effects of the given team on top of the bag card's stats.
    /// </summary>
    public void ApplyHeroSlugSetEffect(int setNum)
    {
        SetAttribute();

        SlugSetEffectManager manager = SlugSetEffectManager.Instance;
        manager.UpdateSlugSetEffect(setNum);
        m_finalDamage += (int)(m_finalDamage * manager.TotalDamageIncreasePercent * 0.01f);
        m_finalDefence += (int)(m_finalDefence * manager.TotalDefenceIncreasePercent * 0.01f);
        m_maxHP += (int)(m_maxHP * manager.TotalHPIncreasePercent * 0.01f);
        HP = m_maxHP;
    }

    public bool IsAlive()
    {
        return HP > 0;
    }

    public override int Sector
    {
        get { return Owner.CurSectorID; }
    }

    public override bool IgnoreSearch
    {
        get { return false; }
    }

    public override Transform SearchTransform
    {
        get { return Owner.Center; }
    }

    public override Transform MainTransform
    {
        get { return Owner.CachedTrans; }
    }

    public override IGBaseicState State
    {
        get { return this; }
    }

    public string EffectName1
    {
        get { return s_dustEffectName; }
    }

    /// <summary>
    /// Flying height over the ground from the slug table; 0 for ground slugs.
    /// </summary>
    public int Height
    {
        get { return m_msSlugInfo != null ? m_msSlugInfo.Height : 0; }
    }

    /// <summary>
    /// A flying slug is parented to the ground or lift below it.
    /// </summary>
    public bool UpdateParent
    {
        get { return true; }
    }
}
