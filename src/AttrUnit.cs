/*
 * Defines the attribute table and the formulas that compute each stat for a unit. Ten stats each
 * have four inputs and a combined value, plus a standalone hp entry; each combined formula reads
 * its four inputs from the unit by name and mixes them as (base + base add) × (10000 + ratio) /
 * 10000 + add. Called with a null unit, a combined formula instead records its four input names as
 * children of its own definition and returns 0, which is how a manager learns the dependency
 * graph. The shared instance is created lazily and, while being built, maps each definition's name
 * to its id.
 */
using System.Collections.Generic;

public class AttrUnit
{
    //kAttr .mt
    public const string kAttackPowerBase = "ap_b";
    /// <summary>
    /// Names follow one pattern per stat: the bare name is the combined value and the _b, _ba, _ra
    /// and _a forms are its inputs. They are the keys passed to the unit's GetAttr and stored in
    /// kName2IDs, so each must be unique.
    /// </summary>
    public const string kAttackPowerBaseAdd = "ap_ba";
    public const string kAttackPowerRatioAdd = "ap_ra";
    public const string kAttackPowerAdd = "ap_a";
    public const string kAttackPower = "ap";
    public const string kAttackSpeedBase = "as_b";
    public const string kAttackSpeedBaseAdd = "as_ba";
    public const string kAttackSpeedRatioAdd = "as_ra";
    public const string kAttackSpeedAdd = "as_a";
    public const string kAttackSpeed = "as";
    public const string kArmorBase = "a_b";
    public const string kArmorBaseAdd = "a_ba";
    public const string kArmorRatioAdd = "a_ra";
    public const string kArmorAdd = "a_a";
    public const string kArmor = "a";
    public const string kMoveSpeedBase = "ms_b";
    public const string kMoveSpeedBaseAdd = "ms_ba";
    public const string kMoveSpeedRatioAdd = "ms_ra";
    public const string kMoveSpeedAdd = "ms_a";
    public const string kMoveSpeed = "ms";
    public const string kMaxHpBase = "mh_b";
    public const string kMaxHpBaseAdd = "mh_ba";
    public const string kMaxHpRatioAdd = "mh_ra";
    public const string kMaxHpAdd = "mh_a";
    public const string kMaxHp = "mh";
    public const string kDamageResistBase = "dr_b";
    public const string kDamageResistBaseAdd = "dr_ba";
    public const string kDamageResistRatioAdd = "dr_ra";
    public const string kDamageResistAdd = "dr_a";
    public const string kDamageResist = "dr";
    public const string kDamageAddBase = "da_b";
    public const string kDamageAddBaseAdd = "da_ba";
    public const string kDamageAddRatioAdd = "da_ra";
    public const string kDamageAddAdd = "da_a";
    public const string kDamageAdd = "da";
    public const string kCriticalBase = "c_b";
    public const string kCriticalBaseAdd = "c_ba";
    public const string kCriticalRatioAdd = "c_ra";
    public const string kCriticalAdd = "c_a";
    public const string kCritical = "c";
    public const string kCriticalProbBase = "cb_b";
    public const string kCriticalProbBaseAdd = "cb_ba";
    public const string kCriticalProbRatioAdd = "cb_ra";
    public const string kCriticalProbAdd = "cb_a";
    public const string kCriticalProb = "cb";
    public const string kHateBase = "ht_b";
    public const string kHateBaseAdd = "ht_ba";
    public const string kHateRatioAdd = "ht_ra";
    public const string kHateAdd = "ht_a";
    public const string kHate = "ht";
    /// <summary>
    /// hp has no input names; its formula reads the unit directly.
    /// </summary>
    public const string kHp = "hp";
    //end

    //AttrType .cpp
    AttrID[] kAttrBaseIndexes = new AttrID[]
    {
        AttrID.AttackPower,
        AttrID.AttackSpeed,
        AttrID.Armor,
        AttrID.MoveSpeed,
        AttrID.MaxHp,
        AttrID.DamageResist,
        AttrID.DamageAdd,
        AttrID.Critical,
        AttrID.CriticalProb,
        AttrID.Hate,
        AttrID.Hp
    };
    /// <summary>
    /// Name to id map, filled once when Instance first runs and read by the string overload of
    /// GetAttrIdByAdjustAttr.
    /// </summary>
    Dictionary<string, AttrID> kName2IDs = new Dictionary<string, AttrID>();
    //end

    // AttrDefine[] kAttrs.cpp
    public AttrDefine[] kAttrs = new AttrDefine[]{
        new AttrDefine
        {
            // The table is ten groups of five, each four inputs followed by the combined stat with
            // its formula, then a lone hp entry. AttrCommon and SetAttrChildren find a stat's
            // inputs at the four positions just before its id, so reordering or inserting entries
            // changes which values every combined formula reads and which children it records.
            name = kAttackPowerBase,
            display_name = "基础攻击",
            type = AttrType.Complex, 
            children = new HashSet<string>(), 
            formula = AttrAttackPowerBase
        },
        new AttrDefine
        {
            id = (int)AttrID.AttackPowerBaseAdd,
            name = kAttackPowerBaseAdd,
            display_name = "基础攻击修正",
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine
        {
            id = (int)AttrID.AttackPowerRatioAdd,
            name = kAttackPowerRatioAdd,
            display_name = "攻击比例修正",
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine 
        { 
            id = (int)AttrID.AttackPowerAdd, 
            name = kAttackPowerAdd,
            display_name = "攻击修正",
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine 
        { 
            id = (int)AttrID.AttackPower,
            name = kAttackPower, 
            display_name = "攻击",
            type = AttrType.Complex, 
            children = new HashSet<string>(), 
            formula = AttrAttackPower
        },
        //speed
        new AttrDefine 
        { 
            id = (int)AttrID.AttackSpeedBase, 
            name = kAttackSpeedBase, 
            display_name = "基础攻击速度",
            type = AttrType.Complex, 
            children = new HashSet<string>(), 
            formula = AttrAttackSpeedBase
        },
        new AttrDefine 
        { 
            id = (int)AttrID.AttackSpeedBaseAdd, 
            name = kAttackSpeedBaseAdd, 
            display_name = "基础攻击速度修正", 
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine 
        { 
            id = (int)AttrID.AttackSpeedRatioAdd,
            name = kAttackSpeedRatioAdd, 
            display_name = "攻击速度比例修正", 
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine
        {
            id = (int)AttrID.AttackSpeedAdd,
            name = kAttackSpeedAdd,
            display_name = "攻击速度修正", 
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.AttackSpeed,
            name = kAttackSpeed,
            display_name = "攻击速度",
            type = AttrType.Complex,
            children = new HashSet<string>(), 
            formula = AttrAttackSpeed
        },
        //armr
        new AttrDefine 
        { 
            id = (int)AttrID.ArmorBase, 
            name = kArmorBase, 
            display_name = "基础护甲", 
            type = AttrType.Complex, 
            children = new HashSet<string>(), 
            formula = AttrArmorBase
        },
        new AttrDefine 
        { 
            id = (int)AttrID.ArmorBaseAdd, 
            name = kArmorBaseAdd, 
            display_name = "基础护甲修正", 
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.ArmorRatioAdd,
            name = kArmorRatioAdd, 
            display_name = "护甲比例修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.ArmorAdd,
            name = kArmorAdd,
            display_name = "护甲修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        { 
            id = (int)AttrID.Armor, 
            name = kArmor,
            display_name = "护甲", 
            type = AttrType.Complex, 
            children = new HashSet<string>(), 
            formula = AttrArmor
        },
        //MoveSpeed
        new AttrDefine
        {
            id = (int)AttrID.MoveSpeedBase,
            name = kMoveSpeedBase,
            display_name = "基础移动速度",
            type = AttrType.Complex, 
            children = new HashSet<string>(), 
            formula = AttrMoveSpeedBase
        },
        new AttrDefine
        {
            id = (int)AttrID.MoveSpeedBaseAdd, 
            name = kMoveSpeedBaseAdd, 
            display_name = "基础移动速度修正",
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.MoveSpeedRatioAdd,
            name = kMoveSpeedRatioAdd, 
            display_name = "移动速度比例修正",
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine
        {
            id = (int)AttrID.MoveSpeedAdd,
            name = kMoveSpeedAdd,
            display_name = "移动速度修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.MoveSpeed,
            name = kMoveSpeed,
            display_name = "移动速度",
            type = AttrType.Complex,
            children = new HashSet<string>(), 
            formula = AttrMoveSpeed
        },
        //maxhp
        new AttrDefine 
        {
            id = (int)AttrID.MaxHpBase,
            name = kMaxHpBase,
            display_name = "基础最大血量",
            type = AttrType.Complex, 
            children = new HashSet<string>(), 
            formula = AttrMaxHpBase
        },
        new AttrDefine
        {
            id = (int)AttrID.MaxHpBaseAdd,
            name = kMaxHpBaseAdd, 
            display_name = "基础最大血量修正",
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.MaxHpRatioAdd,
            name = kMaxHpRatioAdd, 
            display_name = "最大血量比例修正", 
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine
        {
            id = (int)AttrID.MaxHpAdd,
            name = kMaxHpAdd,
            display_name = "最大血量修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.MaxHp,
            name = kMaxHp,
            display_name = "最大血量",
            type = AttrType.Complex,
            children = new HashSet<string>(), 
            formula = AttrMaxHp
        },
        //damageresist
        new AttrDefine 
        { 
            id = (int)AttrID.DamageResistBase,
            name = kDamageResistBase,
            display_name = "基础伤害减免",
            type = AttrType.Complex,
            children = new HashSet<string>(), 
            formula = AttrDamageResistBase
        },
        new AttrDefine
        {
            id = (int)AttrID.DamageResistBaseAdd,
            name = kDamageResistBaseAdd,
            display_name = "基础伤害减免修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.DamageResistRatioAdd,
            name = kDamageResistRatioAdd, 
            display_name = "伤害减免比例修正",
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine
        {
            id = (int)AttrID.DamageResistAdd,
            name = kDamageResistAdd,
            display_name = "伤害减免修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        { 
            id = (int)AttrID.DamageResist,
            name = kDamageResist,
            display_name = "伤害减免",
            type = AttrType.Complex,
            children = new HashSet<string>(), 
            formula = AttrDamageResist
        },
        //damageAdd
        new AttrDefine 
        {
            id = (int)AttrID.DamageAddBase,
            name = kDamageAddBase,
            display_name = "基础伤害加成",
            type = AttrType.Complex,
            children = new HashSet<string>(),
            formula = AttrDamageAddBase
        },
        new AttrDefine 
        {
            id = (int)AttrID.DamageAddBaseAdd,
            name = kDamageAddBaseAdd,
            display_name = "基础伤害加成",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        { 
            id = (int)AttrID.DamageAddRatioAdd,
            name = kDamageAddRatioAdd, 
            display_name = "伤害比例加成", 
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine
        {
            id = (int)AttrID.DamageAddAdd,
            name = kDamageAddAdd,
            display_name = "伤害修正加成",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine
        {
            id = (int)AttrID.DamageAdd,
            name = kDamageAdd,
            display_name = "伤害加成", 
            type = AttrType.Complex,
            children = new HashSet<string>(), 
            formula = AttrDamageAdd
        },
        //critical
        new AttrDefine
        {
            id = (int)AttrID.CriticalBase,
            name = kCriticalBase,
            display_name = "基础暴击值", 
            type = AttrType.Complex,
            children = new HashSet<string>(),
            formula = AttrCriticalBase
        },
        new AttrDefine 
        { 
            id = (int)AttrID.CriticalBaseAdd,
            name = kCriticalBaseAdd,
            display_name = "基础暴击值修正", 
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        { 
            id = (int)AttrID.CriticalRatioAdd,
            name = kCriticalRatioAdd,
            display_name = "暴击值比例修正", 
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.CriticalAdd,
            name = kCriticalAdd, 
            display_name = "暴击值修正", 
            type = AttrType.Adjust, 
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.Critical,
            name = kCritical,
            display_name = "暴击值",
            type = AttrType.Complex,
            children = new HashSet<string>(),
            formula = AttrCritical
        },
        //criticalProb
        new AttrDefine 
        {
            id = (int)AttrID.CriticalProbBase,
            name = kCriticalProbBase,
            display_name = "基础暴击率", 
            type = AttrType.Complex,
            children = new HashSet<string>(),
            formula = AttrCriticalProbBase
        },
        new AttrDefine 
        {
            id = (int)AttrID.CriticalProbBaseAdd,
            name = kCriticalProbBaseAdd, 
            display_name = "基础暴击率修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.CriticalProbRatioAdd,
            name = kCriticalProbRatioAdd, 
            display_name = "暴击率比例修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.CriticalProbAdd,
            name = kCriticalProbAdd,
            display_name = "暴击率修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.CriticalProb,
            name = kCriticalProb,
            display_name = "暴击率",
            type = AttrType.Complex, 
            children = new HashSet<string>(), 
            formula = AttrCriticalProb
        },
        //hate
        new AttrDefine 
        { 
            id = (int)AttrID.HateBase, 
            name = kHateBase,
            display_name = "基础仇恨",
            type = AttrType.Complex, 
            children = new HashSet<string>(), 
            formula = AttrHateBase
        },
        new AttrDefine
        {
            id = (int)AttrID.HateBaseAdd,
            name = kHateBaseAdd,
            display_name = "基础仇恨修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        { 
            id = (int)AttrID.HateRatioAdd, 
            name = kHateRatioAdd,
            display_name = "仇恨比例修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine
        {
            id = (int)AttrID.HateAdd,
            name = kHateAdd,
            display_name = "仇恨修正",
            type = AttrType.Adjust,
            children = new HashSet<string>()
        },
        new AttrDefine 
        {
            id = (int)AttrID.Hate,
            name = kHate,
            display_name = "仇恨",
            type = AttrType.Complex,
            children = new HashSet<string>(), 
            formula = AttrHate
        },
        //adhp
        new AttrDefine
        { 
            id = (int)AttrID.Hp, 
            name = kHp, 
            display_name = "血量",
            children = new HashSet<string>(), 
            formula = AttrHp}
    };
    //end

    private static AttrUnit instance;
    /// <summary>
    /// Created on first access, which any formula reaching AttrCommon or SetAttrChild triggers, and
    /// only then is kName2IDs filled.
    /// </summary>
    public static AttrUnit Instance
    {
        get
        {
            if (instance == null)
            {
                // Field initializers run during construction, so kAttrs already exists when the
                // loop below reads it.
                instance = new AttrUnit();

                for (int i = 0; i < instance.kAttrs.Length; ++i)
                {
                    // Each definition's integer id is cast back to AttrID; two definitions with
                    // the same name make Add throw on first access.
                    instance.kName2IDs.Add(instance.kAttrs[i].name, (AttrID)instance.kAttrs[i].id);
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Number of inputs behind each combined attribute; AttrCommon and SetAttrChildren take that
    /// many kAttrs entries just before the combined one.
    /// </summary>
    private const int kSubAttrCount = 4;
    /// <summary>
    /// How many leading entries of kAttrBaseIndexes GetAttrIdByAdjustAttr scans; the array holds
    /// 11, so its final Hp entry is never reached.
    /// </summary>
    private const int kAttrTypeCount = 10;

    /// <summary>
    /// Base formulas return 0 for a null unit without recording children, so a manager's null probe
    /// gives them no inputs; otherwise they read the unit's stored base value.
    /// </summary>
    public static double AttrAttackPowerBase(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return ui.GetBaseAttack();
    }

    /// <summary>
    /// Combined formulas differ only in the AttrID handed to AttrCommon, which selects both the
    /// inputs read and the definition whose children are recorded.
    /// </summary>
    public static double AttrAttackPower(MSUnitInfo ui)
    {
        return AttrCommon(ui, AttrID.AttackPower);
    }

    /// <summary>
    /// Returns a constant 1 for any non-null unit, so attack speed starts from 1 before its
    /// adjustments.
    /// </summary>
    public static double AttrAttackSpeedBase(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return 1;
    }

    public static double AttrAttackSpeed(MSUnitInfo ui)
    {
        return AttrCommon(ui, AttrID.AttackSpeed);
    }

    public static double AttrArmorBase(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return ui.GetBaseArmor();
    }

    public static double AttrArmor(MSUnitInfo ui)
    {
        return AttrCommon(ui, AttrID.Armor);
    }

    public static double AttrMoveSpeedBase(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return ui.GetBaseMoveSpeed();
    }

    public static double AttrMoveSpeed(MSUnitInfo ui)
    {
        return AttrCommon(ui, AttrID.MoveSpeed);
    }

    public static double AttrMaxHpBase(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return ui.GetBaseMaxHp();
    }

    public static double AttrMaxHp(MSUnitInfo ui)
    {
        return AttrCommon(ui, AttrID.MaxHp);
    }

    public static double AttrDamageResistBase(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return ui.GetBaseReduRation();
    }

    public static double AttrDamageResist(MSUnitInfo ui)
    {
        return AttrCommon(ui, AttrID.DamageResist);
    }

    public static double AttrDamageAddBase(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return ui.GetBaseAddRation();
    }

    public static double AttrDamageAdd(MSUnitInfo ui)
    {
        return AttrCommon(ui, AttrID.DamageAdd);
    }

    public static double AttrCriticalBase(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return ui.GetBaseCrit();
    }

    public static double AttrCritical(MSUnitInfo ui)
    {
        return AttrCommon(ui, AttrID.Critical);
    }

    public static double AttrCriticalProbBase(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return ui.GetBaseCritPro();
    }

    public static double AttrCriticalProb(MSUnitInfo ui)
    {
        return AttrCommon(ui, AttrID.CriticalProb);
    }

    /// <summary>
    /// Returns 0 for every unit, null or not, so hate comes only from its adjustments.
    /// </summary>
    public static double AttrHateBase(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return 0;
    }

    public static double AttrHate(MSUnitInfo ui)
    {
        return AttrCommon(ui, AttrID.Hate);
    }

    /// <summary>
    /// Passes current hp with bounds 0 and the unit's max hp to MSUtil.Limit; a null unit gives 0
    /// and records no children, so hp gets no inputs in the graph.
    /// </summary>
    public static double AttrHp(MSUnitInfo ui)
    {
        if (ui == null)
        {
            return 0;
        }
        return MSUtil.Limit((double)ui.GetHp(), 0d, (double)ui.GetMaxHp());
    }

    /// <summary>
    /// Shared formula for the ten combined stats. The four inputs are the kAttrs entries at
    /// positions id-4 to id-1, so a stat's AttrID value must equal its definition's position in
    /// kAttrs; names matters only on the null path, and the callers here pass none.
    /// </summary>
    private static double AttrCommon(MSUnitInfo ui, AttrID attrID, string[] names = null)
    {
        if (ui == null)
        {
            // A null unit marks a dependency probe: record this stat's inputs as its children and
            // give 0 rather than a value.
            SetAttrChildren(attrID, names);
            return 0;
        }

        // One slot per input, in table order.
        double[] datas = new double[kSubAttrCount];

        // i runs from 4 down to 1, so datas[0] reads kAttrs[id-4], the base, and datas[3] reads
        // kAttrs[id-1], the add; for AttackPower at position 4 that is ap_b, ap_ba, ap_ra, ap_a in
        // that order.
        for (int i = kSubAttrCount; i > 0; --i)
        {
            datas[kSubAttrCount - i] = ui.GetAttr(Instance.kAttrs[(int)attrID - i].name);
        }

        // The ratio input is in ten-thousandths. Example: base 100, base add 20, ratio 1500, add 5
        // gives (100 + 20) × 11500 / 10000 + 5 = 138 + 5 = 143; a ratio of -10000 zeroes the
        // scaled part and leaves only add.
        return (datas[0] + datas[1]) * (10000 + datas[2]) / 10000 + datas[3];
    }

    /// <summary>
    /// Returns the first of the first ten kAttrBaseIndexes entries whose numeric id is not below
    /// attrID, or AttrID.Max when none is. The result relies on AttrID values rising through each
    /// group's inputs up to its combined id; with that layout an input id maps to its combined stat
    /// and a combined id maps to itself.
    /// </summary>
    public AttrID GetAttrIdByAdjustAttr(AttrID attrID)
    {
        for (int i = 0; i < kAttrTypeCount; i++)
        {
            if (attrID <= kAttrBaseIndexes[i])
            {
                return kAttrBaseIndexes[i];
            }
        }
        return AttrID.Max;
    }

    /// <summary>
    /// An unknown name gives AttrID.Max. kName2IDs is filled only by the Instance getter, so on any
    /// other AttrUnit every name is unknown.
    /// </summary>
    public AttrID GetAttrIdByAdjustAttr(string name)
    {
        if (kName2IDs.ContainsKey(name))
        {
            return GetAttrIdByAdjustAttr(kName2IDs[name]);
        }
        return AttrID.Max;
    }

    private static void SetAttrChild(AttrID attrID, string name)
    {
        // Adds to the definition at the array position equal to the id; children is a HashSet, so
        // recording the same name again, as a second probe would, leaves the set unchanged.
        Instance.kAttrs[(int)attrID].children.Add(name);
    }

    private static void SetAttrChildren(AttrID attrID, string[] names)
    {
        // Explicit names take priority; an empty array is treated like null and falls back to the
        // four preceding table entries.
        if (names != null && names.Length > 0)
        {
            for (int i = 0; i < names.Length; i++)
            {
                SetAttrChild(attrID, names[i]);
            }
        }
        else
        {
            // Example: with AttackPower at position 4, start is 0 and end is 4, so entries 0 to 3
            // (ap_b, ap_ba, ap_ra, ap_a) become its children, the same four AttrCommon reads.
            int end = (int)attrID;
            int start = end - kSubAttrCount;
            // The range is half-open: position end, the combined entry itself, is excluded, so a
            // stat never lists itself as a child.
            for(int i = start, j = end; i < j; i++)
            {
                SetAttrChild(attrID, Instance.kAttrs[i].name);
            }
        }
    }
}
