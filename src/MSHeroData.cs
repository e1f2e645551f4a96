/*
 * Builds hero stats from a lazily loaded BagHeroInfo combined with the buff values kept by
 * MSGameObjectData. The first read or an assignment of HeroInfo fills the final HP, damage,
 * defence, crit, damage add and reduction fields, the level and max HP. Damage, Defence and
 * Critical read HeroInfo on every call and add the current buffs. Assigning Info sets the owner's
 * name and ID, max HP from the config, the skeleton from "Hero/" and the capsule colliders. Info
 * and HeroInfo both write m_maxHP, so whichever runs last decides max HP.
 */
using UnityEngine;


public class MSHeroData : MSGameObjectData, IAttackLineInfo, IStateEffect, IGBuff
{
    [SerializeField]
    private MSHeroInfo  m_msHeroInfo;

    private float   m_verticalAttakLineLength ;
    private float   m_horizontalAttakLineLength;

    private int m_maxHP;
    private int m_finalDamage;
    private int m_finalDefence;
    private int m_finalHP;
    private int m_finalCrit;
    private float m_finalDamageReduction;
    private float m_finalDamageAdd;
    public static string s_dustEffectName = "FX_Character_Move_Dust";

    public override int HP
    {
        get { return m_finalHP; }
        set 
        { 
            m_finalHP = value;
            // OnSetHP fires on every assignment with HP as a fraction of m_maxHP; for example, 30
            // of 120 gives 0.25. The value is not clamped, and a max HP of zero makes the rate
            // infinite or NaN. The HeroInfo loader writes m_finalHP directly, so it raises no
            // event.
            if (OnSetHP != null)
            {
                OnSetHP(m_finalHP / (float)m_maxHP);
            }
        }
    }

    /// <summary>
    /// Set only from HeroInfo; it stays at 1 until that info is loaded or assigned.
    /// </summary>
    int level = 1;
    public override int Level
    {
        get { return level; }
    }

    protected override int OriginalPower
    {
        get
        {
            return 0;
        }
    }

    /// <summary>
    /// Supplies the base for DefenceUp's percentage: the defence from HeroInfo, or the last value
    /// given to the Defence setter.
    /// </summary>
    protected override int  OriginalDefence
    {
        get
        {
            return m_finalDefence;
        }
    }

    public override int MaxHP
    {
        get { return m_maxHP; }
        set { m_maxHP = value; }
    }

    public override int Damage
    {
        // Adds base damage and both power buffs, then truncates: damage 100, PowerUp 10 and
        // PowerNumUp 2.5 give 112.
        get { return (int)(HeroInfo.damage + PowerUp + PowerNumUp); }
        set { m_finalDamage = value; }
    }

    public override int Defence
    {
        // Truncated base defence from HeroInfo, plus DefenceUp, which is already stored as a share
        // of OriginalDefence.
        get { return (int)HeroInfo.defence + DefenceUp; }
        set { m_finalDefence = value; }
    }

    public override float MoveSpeed
    {
        get { return m_msHeroInfo.MoveSpeed; }
    }

    /// <summary>
    /// Gets or sets the info with no SpriteObject。
    /// </summary>
    public MSHeroInfo Info
    {
        get
        {
            return m_msHeroInfo;
        }
        set
        {
            // Owner must resolve before this runs. The config HP becomes max HP until HeroInfo is
            // loaded or assigned.
            m_msHeroInfo = value;

            Owner.name = m_msHeroInfo.Name;
            Owner.ID = m_msHeroInfo.ClassIndex;

            m_maxHP = (int)m_msHeroInfo.HP;
            LoadSkeletonAnimation("Hero/", m_msHeroInfo.SkeletonAnimationPath);
            SetCapsuleCollier(m_msHeroInfo.ColliderCenter, m_msHeroInfo.ColliderRadius, m_msHeroInfo.ColliderHeight, m_msHeroInfo.ColliderDirection);
        }
    }

    BagHeroInfo mHeroInfo = null;

    public BagHeroInfo HeroInfo
    {
        get
        {
            // Loaded once from the BattleTeamManager script through Util.CallMethod, one attribute
            // name per call. A null or empty result leaves that field at its default, while a
            // value that is not a number makes Parse throw.
            if (mHeroInfo == null)
            {
                mHeroInfo = new BagHeroInfo();

                object[] resObjects = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "hp");
                if(resObjects != null && resObjects.Length > 0) mHeroInfo.hp = float.Parse(resObjects[0].ToString());

                resObjects = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "damage");
                if (resObjects != null && resObjects.Length > 0) mHeroInfo.damage = float.Parse(resObjects[0].ToString());

                resObjects = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "defence");
                if (resObjects != null && resObjects.Length > 0) mHeroInfo.defence = float.Parse(resObjects[0].ToString());

                resObjects = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "crit");
                if (resObjects != null && resObjects.Length > 0) mHeroInfo.crit = float.Parse(resObjects[0].ToString());

                resObjects = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "damageAddition");
                if (resObjects != null && resObjects.Length > 0) mHeroInfo.damageAddtion = float.Parse(resObjects[0].ToString());

                resObjects = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "damageDerate");
                if (resObjects != null && resObjects.Length > 0) mHeroInfo.damageRedution = float.Parse(resObjects[0].ToString());

                resObjects = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "level");
                if (resObjects != null && resObjects.Length > 0) mHeroInfo.level = int.Parse(resObjects[0].ToString());

                resObjects = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "cardId");
                if (resObjects != null && resObjects.Length > 0) mHeroInfo.gId = int.Parse(resObjects[0].ToString());

                resObjects = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "configId");
                if (resObjects != null && resObjects.Length > 0) mHeroInfo.configId = int.Parse(resObjects[0].ToString());

                resObjects = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "power");
                if (resObjects != null && resObjects.Length > 0) mHeroInfo.power = float.Parse(resObjects[0].ToString());

                // Copies the loaded values into the final fields and sets max HP equal to the
                // loaded HP, so a freshly loaded hero starts at full health.
                m_finalHP = (int)mHeroInfo.hp;
                m_finalDamage = (int)mHeroInfo.damage;
                m_finalDefence = (int)mHeroInfo.defence;
                m_finalCrit = (int)mHeroInfo.crit;
                m_finalDamageAdd = mHeroInfo.damageAddtion;
                m_finalDamageReduction = mHeroInfo.damageRedution;
                level = mHeroInfo.level;

                m_maxHP = m_finalHP;
            }

            return mHeroInfo;
        }
        set
        {
            // The assigned info must not be null. It replaces the loaded info and resets HP to
            // full in the same way, without raising OnSetHP.
            mHeroInfo = value;
            m_finalHP = (int)mHeroInfo.hp;
            m_finalDamage = (int)mHeroInfo.damage;
            m_finalDefence = (int)mHeroInfo.defence;
            m_finalCrit = (int)mHeroInfo.crit;
            m_finalDamageAdd = mHeroInfo.damageAddtion;
            m_finalDamageReduction = mHeroInfo.damageRedution;
            level = mHeroInfo.level;

            m_maxHP = m_finalHP;
        }
    }

    public override int Sector
    {
        get
        {
            return Owner.CurSectorID;
        }
    }

    /// <summary>
    /// Gets a value indicating whether searches ignore this object.
    /// </summary>
    public override bool IgnoreSearch
    {
        get
        {
            return false;
        }
    }

    public override Transform SearchTransform
    {
        get
        {
            return Owner.Center;
        }
    }

    public override Transform MainTransform
    {
        get
        {
            return Owner.CachedTrans;
        }
    }

    public override IGBaseicState State
    {
        get
        {
            return this;
        }
    }

    public float VerticalAttakLineLength
    {
        get { return m_verticalAttakLineLength; }
        set { m_verticalAttakLineLength = value; }
    }
    
    public float HorizontalAttakLineLength
    {
        get { return m_horizontalAttakLineLength; }
        set { m_horizontalAttakLineLength = value; }
    }

    public string EffectName1
    {
        get { return s_dustEffectName; }
    }
    public override int Critical
    {
        get
        {
            // Adds base crit and the CriticalUp buff, then truncates: 12.5 plus 3 gives 15.
            return (int)(HeroInfo.crit + CriticalUp);
        }
    }
}
