/*
 * Holds the runtime state of one unit and serves as an abstract base for concrete unit types: an
 * attribute manager, dictionaries of active and passive skills, buff collections, the owning team
 * and the current main and assist skill IDs. Init assigns an ID, builds the AttrManager from the
 * given defines, computes attributes, then calls Reinit, which clears skills and buffs, restores
 * the default skill IDs from ResUnit and fills hp to max hp. Attribute reads go through am by name
 * or AttrID and yield 0 for unknown attributes. Subclasses override the virtual base getters and
 * skill hooks, whose base versions return neutral defaults. Init must run before any attribute
 * call, because am is only created there.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using UnityEngine;

public abstract class MSUnitInfo
{
    #region Attributes

    /// <summary>
    /// Source of DefaultSkill and AssistSkill; Reinit checks it for null, but ResetMainSkill and
    /// ResetAssistSkill read it without a check, so they need it set.
    /// </summary>
    private ResUnit resUnit;

    // 士兵所属基地
    protected MSTeamInfo teamInfo;

    // 关联的MSUnitObject
    protected MSUnitObject unit;

    // Cast over特效用
    protected int castingSkillID;

    // 当前使用主技能ID
    protected int curMainSkillID;

    // 当前使用辅助技能ID
    protected int curAssistSkillID;

    // 关联的BehaviorTree
    protected BehaviorTree bt;

    // 士兵类型
    protected UnitType unitType;

    // 记录每个技能需要等待的时间
    protected Dictionary<int, int> castSkills;

    // 治疗效果
    protected int hpHealed;

    // 被治疗效果
    protected int hpBeHealed;

    /// <summary>
    /// Created in Init; every Get, Set and Add attribute call below goes through it, so it is null
    /// until Init runs.
    /// </summary>
    public AttrManager am;

    // 规格数据
    protected ResAttrData resAttr;
    protected FactionType factionType;

    public int ID
    {
        set { id = value; }
        get { return id; }
    }

    /// <summary>
    /// -1 marks an unassigned ID; Init swaps -1 for a generated one.
    /// </summary>
    protected int id = -1;

    public ResUnit ResUnit
    {
        get { return resUnit; }
        set { resUnit = value; }
    }

    public virtual string Name
    {
        get { return string.Empty; }
    }

    public virtual int Level
    {
        set { level = value; }
        get { return level; }
    }

    protected int level = 1;

    public virtual int TemplateID
    {
        get { return -1; }
    }

    public MSTeamInfo TeamInfo
    {
        set { teamInfo = value; }
        get { return teamInfo; }
    }

    public ResAttrData ResAttr
    {
        get { return resAttr; }
    }

    public FactionType FactionType
    {
        get { return factionType; }
        set { factionType = value; }
    }

    public UnitType UnitType
    {
        get { return unitType; }
        set { unitType = value; }
    }

    public int CastingSkillID
    {
        set { castingSkillID = value; }
        get { return castingSkillID; }
    }

    public MSUnitObject Unit
    {
        get { return unit; }
        set { unit = value; }
    }

    public int HpHealed
    {
        get { return hpHealed; }
        set { hpHealed = value; }
    }

    public int HpBeHealed
    {
        get { return hpBeHealed; }
        set { hpBeHealed = value; }
    }

    /// <summary>
    /// SetSkill puts a skill here or in passiveSkills depending on whether its first passive buff
    /// ID is positive; GetSkill searches this one first.
    /// </summary>
    protected Dictionary<int, Skill> skills = new Dictionary<int, Skill>();
    protected Dictionary<int, Skill> passiveSkills = new Dictionary<int, Skill>();

    /// <summary>
    /// Reinit clears buffs, activeBuffs and passiveBuffs but leaves buffList and changedSkillBuffs
    /// as they are.
    /// </summary>
    protected Dictionary<int, Buff> buffs = new Dictionary<int, Buff>();
    protected List<Buff> buffList = new List<Buff>();
    protected Dictionary<int, Buff> activeBuffs = new Dictionary<int, Buff>();
    protected Dictionary<int, Buff> passiveBuffs = new Dictionary<int, Buff>();
    protected Dictionary<int, Buff> changedSkillBuffs = new Dictionary<int, Buff>();

    public Dictionary<int, Skill> Skills
    {
        get { return skills; }
    }

    public Dictionary<int, Skill> PassiveSkills
    {
        get { return passiveSkills; }
    }

    public Dictionary<int, Buff> Buffs
    {
        get { return buffs; }
    }

    public List<Buff> BuffList
    {
        get { return buffList; }
    }

    public Dictionary<int, Buff> ActiveBuffs
    {
        get { return activeBuffs; }
    }

    public Dictionary<int, Buff> PassiveBuffs
    {
        get { return passiveBuffs; }
    }

    public Dictionary<int, Buff> ChangedSkillBuffs
    {
        get { return changedSkillBuffs; }
    }

    public int CurMainSkillID
    {
        get { return curMainSkillID; }
    }

    public int CurAssistSkillID
    {
        get { return curAssistSkillID; }
    }

    #endregion

    #region Public Methods

    #region Init

    /// <summary>
    /// Attributes are refreshed before Reinit because Reinit sets hp from GetMaxHp, which reads the
    /// computed attribute. TeamInfo is cleared first, so Reinit receives null.
    /// </summary>
    public void Init(ResUnit resUnit, UnitType unitType, AttrDefine[] attr_defines, ResAttrData resAttrData, int id = -1)
    {
        this.id = id == -1 ? MSUtil.GenerateUnitInfoID(unitType) : id;
        ResUnit = resUnit;
        resAttr = resAttrData;

        am = new AttrManager();
        am.Init(attr_defines);

        RefreshAttr();

        TeamInfo = null;
        this.unitType = unitType;
        Reinit(teamInfo);
    }

    /// <summary>
    /// Also reached through LevelUp, so a level-up drops every learned skill and tracked buff and
    /// refills hp. If ResUnit is null, the current skill IDs keep their previous values.
    /// </summary>
    public void Reinit(MSTeamInfo teamInfo = null)
    {
        skills.Clear();
        passiveSkills.Clear();

        Buffs.Clear();
        activeBuffs.Clear();
        passiveBuffs.Clear();

        if (ResUnit != null)
        {
            curMainSkillID = ResUnit.DefaultSkill;
            curAssistSkillID = ResUnit.AssistSkill;
        }

        SetAttr(AttrID.Hp, GetMaxHp());
    }

    /// <summary>
    /// Runs am.InitAll and then am.CalcAll on this unit; it is not re-run by Reinit or LevelUp.
    /// </summary>
    public virtual void RefreshAttr()
    {
        am.InitAll(this);
        am.CalcAll(this);
    }

    public virtual void SetAttr(AttrID attrID, double value)
    {
        am.SetAttr(this, (int) attrID, value);
    }

    /// <summary>
    /// An unknown name is ignored without error.
    /// </summary>
    public virtual void SetAttr(string name, double value)
    {
        var attr = am.Get(name);
        if (attr != null)
            am.SetAttr(this, attr.ID, value);
    }

    /// <summary>
    /// Changes are dropped while the unit is dead; SetAttr has no such check, so setting hp to a
    /// positive value is how a dead unit becomes alive again.
    /// </summary>
    public virtual void AddAttr(AttrID attrID, double value)
    {
        if (IsDead)
            return;

        am.AddAttr(this, (int) attrID, value);
    }

    public virtual void AddAttr(string name, double value)
    {
        if (IsDead)
            return;

        var attr = am.Get(name);
        if (attr != null)
            am.AddAttr(this, attr.ID, value);
    }

    /// <summary>
    /// A missing attribute reads as 0, so a unit whose manager lacks the hp attribute counts as
    /// dead.
    /// </summary>
    public virtual double GetAttr(AttrID attrID)
    {
        var attr = am.Get((int) attrID);
        return attr != null ? attr.Value : 0;
    }

    public virtual double GetAttr(string name)
    {
        var attr = am.Get(name);
        return attr != null ? attr.Value : 0;
    }

    /// <summary>
    /// The value is truncated to int, so an hp of 0.7 returns 0.
    /// </summary>
    public virtual int GetHp()
    {
        return (int) GetAttr("hp");
    }

    public virtual float GetAttackPower()
    {
        return (float) GetAttr("ap");
    }

    public virtual double GetAttackSpeed()
    {
        return GetAttr("as");
    }

    public virtual double GetArmor()
    {
        return GetAttr("a");
    }

    public virtual float GetMoveSpeed()
    {
        return (float) GetAttr("ms");
    }

    public virtual int GetMaxHp()
    {
        return (int) GetAttr("mh");
    }

    public virtual double GetHate()
    {
        return GetAttr("ht");
    }

    #endregion

    #region Status Methods

    public virtual int Class()
    {
        return 0;
    }

    public virtual int Type()
    {
        return 0;
    }

    public virtual void Die()
    {
    }

    /// <summary>
    /// Because GetHp truncates first, an hp of 0.7 reaches the comparison as 0 and the unit counts
    /// as dead.
    /// </summary>
    public virtual bool IsDead
    {
        get { return MSUtil.DoubleEqual(GetHp(), 0); }
    }

    #endregion

    #region Base Attr

    public virtual int GetAI()
    {
        return 0;
    }

    public virtual int GetLevel()
    {
        return 1;
    }

    public virtual int GetMaxLevel()
    {
        return 1;
    }

    public virtual double GetBaseAttack()
    {
        return 0;
    }

    public virtual double GetBaseAttackSpeed()
    {
        return 1;
    }

    public virtual double GetBaseArmor()
    {
        return 0;
    }

    public virtual double GetBaseMoveSpeed()
    {
        return 0;
    }

    public virtual double GetBaseMaxHp()
    {
        return 0;
    }

    public virtual float GetBaseRadius()
    {
        return 0;
    }

    public virtual int GetBaseExp()
    {
        return 0;
    }

    public virtual float GetBaseAp()
    {
        return 0;
    }

    public virtual float GetBaseAm()
    {
        return 0;
    }

    public virtual float GetBaseCrit()
    {
        return 0;
    }

    public virtual float GetBaseCritPro()
    {
        return 0;
    }

    public virtual float GetBaseAddRation()
    {
        return 0;
    }

    public virtual float GetBaseReduRation()
    {
        return 0;
    }

    public virtual int GetJumpHeight()
    {
        return ResAttr.JumpHeight;
    }

    #endregion

    #region Skill

    public virtual void InitSkills()
    {
    }

    /// <summary>
    /// Only active skills are updated; passive skills are never ticked here.
    /// </summary>
    public void UpdateSkills()
    {
        foreach (var skill in skills.Values)
        {
            skill.OnUpdate();
        }
    }

    /// <summary>
    /// The level is max(Level, defaultLevel), capped by GetMaxLevel and the table's MaxLevel. With
    /// the base GetMaxLevel of 1 every skill gets level 1; if a subclass allows 10, then Level 3,
    /// default 5 and MaxLevel 4 give min(5, 10, 4) = 4. An unknown skill ID returns null and stores
    /// nothing.
    /// </summary>
    public virtual Skill SetSkill(int skillID, int defaultLevel = 1)
    {
        var resSkill = SkillTable.Get(skillID);
        if (resSkill == null) return null;

        var level = System.Math.Min(System.Math.Min(System.Math.Max(Level, defaultLevel), GetMaxLevel()),
            resSkill.MaxLevel);

        var skill = new Skill();
        skill.Init(this, skillID, level, 0L);

        // A passive skill ID must not already be present, since Dictionary.Add throws on a
        // duplicate key.
        if (resSkill.passiveBuffIDs.Length > 0 && resSkill.passiveBuffIDs[0] > 0)
        {
            passiveSkills.Add(skillID, skill);
        }
        else
        {
            // An existing active skill is replaced only when its level is not higher than the new
            // one; the returned object is the new skill even when it was not stored.
            if (skills.ContainsKey(skillID))
            {
                var oldSkill = skills[skillID];
                if (oldSkill.Level <= level)
                {
                    skills[skillID] = skill;
                }
            }
            else
            {
                skills.Add(skillID, skill);
            }
        }

        return skill;
    }

    /// <summary>
    /// A skill ID found in both dictionaries returns the active entry.
    /// </summary>
    public virtual Skill GetSkill(int skillID)
    {
        if (skills.ContainsKey(skillID))
        {
            return skills[skillID];
        }

        if (passiveSkills.ContainsKey(skillID))
        {
            return passiveSkills[skillID];
        }

        return null;
    }

    public virtual void RemoveSkill(int skillID)
    {
        skills.Remove(skillID);
        passiveSkills.Remove(skillID);
    }

    /// <summary>
    /// Does not call RefreshAttr, so hp is refilled to the max hp from the last calculation.
    /// </summary>
    public virtual void LevelUp()
    {
        Reinit(teamInfo);
    }

    public void UpdateCastSkill(int skillID, int level)
    {
    }

    #endregion

    #region Utility

    public bool IsAttacker()
    {
        return true;
    }

    #endregion

    #region Static Methods

    /// <summary>
    /// Orders by ascending ID; equal IDs give false for both argument orders.
    /// </summary>
    public static bool Compare(MSUnitInfo first, MSUnitInfo second)
    {
        return first.id < second.id;
    }

    #endregion

    #endregion

    #region Protected

    /// <summary>
    /// Level is treated as 1-based and clamped to the last entry: with three values, Level 2 reads
    /// index 1 and Level 5 reads index 2. An empty array gives 0.
    /// </summary>
    protected double GetBaseValue(float[] values)
    {
        if (values.Length == 0) return 0;

        return values[Level > values.Length ? values.Length - 1 : Level - 1];
    }

    #endregion

    #region Gets Skill

    public virtual Skill GetMainSkill()
    {
        return null;
    }

    public virtual Skill GetMeleeSkill()
    {
        return null;
    }

    public virtual Skill GetAssistSkill()
    {
        return null;
    }

    #endregion

    #region ChangeSkill

    /// <summary>
    /// A skill the unit lacks is learned with Level as its default level, while one it already has
    /// only gets its ammo reset; the current ID is assigned in both cases.
    /// </summary>
    public virtual void ChangeMainSkill(int skillID)
    {
        var skill = GetSkill(skillID);
        if (skill == null)
        {
            SetSkill(skillID, Level);
        }
        else
        {
            skill.ReSetAmmo();
        }

        curMainSkillID = skillID;
    }

    /// <summary>
    /// Same flow as ChangeMainSkill, applied to the assist slot.
    /// </summary>
    public virtual void ChangeAssistSkill(int skillID)
    {
        var skill = GetSkill(skillID);
        if (skill == null)
        {
            SetSkill(skillID, Level);
        }
        else
        {
            skill.ReSetAmmo();
        }

        curAssistSkillID = skillID;
    }

    #endregion

    /// <summary>
    /// Only restores the ID; the default skill is not re-added if it was removed.
    /// </summary>
    public virtual void ResetMainSkill()
    {
        curMainSkillID = ResUnit.DefaultSkill;
    }

    public virtual void ResetAssistSkill()
    {
        curAssistSkillID = ResUnit.AssistSkill;
    }
}
