/*
 * Defines the record types for bag contents and fetches live hero and slug data from the Lua side.
 * GoodsItemBase carries the shared fields, the Bag* classes and HeadInfoItem extend it, and
 * HeroSlugSkillData adds a skill list for heroes and slugs. GoodsInfoManager is a lazily built
 * singleton. It maps a configId to its goods type by the id's leading three digits. It also copies
 * Lua results, one field at a time, into new BagHeroInfo or BagSlugInfo objects. Fields that the
 * Lua side does not return keep their zero defaults.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Shared fields for every goods record; numeric fields start at zero, so zero also means the value
/// was never filled in.
/// </summary>
public class GoodsItemBase
{
	/// <summary>
	/// GetMyHeroInfo fills this from the hero's cardId attribute, while GetSlugInfo takes it from
	/// the Lua gId key.
	/// </summary>
	public int gId = 0;							//出现的位置
	/// <summary>
	/// Its first three digits give the goods type; see GetGoodsType.
	/// </summary>
	public int configId = 0;					//货物ID
	public int type = 0;						//类型
	public int breakLevel = 0;					//突破阶段（英雄的话表示第几阶，可能突破需要技能等级的话，技能等级也会改变，英雄和手下都是如此）
	public int cardId = 0;
	public string itemName;
    public string goodsDes;

    public int stack = 0;						//堆叠数
    public int expireTime = 0;					//过期时间
    public int strengthLevel = 0;				//强化等级
    public int refineLevel = 0;					//炼体等级
    public int refineExp = 0;					//炼体经验
    
    public int level = 0;                       //武器等级
    public int exp = 0;                         //武器经验
    /// <summary>
    /// Combat stats are floats parsed with float.Parse, unlike the int talent points below.
    /// </summary>
    public float hp = 0;                        //血
    public float damage = 0;                    //攻
    public float defence = 0;                   //防
    public float crit = 0;                      //暴
    public float critRate = 0;			        //暴击概率
    public float damageAddtion = 0;		        //增伤比率
    public float damageRedution = 0;	        //减伤比率
    public float power = 0;

    /// <summary>
    /// Filled from the hpPoint-style attributes for the player's hero and from the castingHp-style
    /// keys for slugs.
    /// </summary>
    public int talentPointHp = 0;				//武器血
    public int talentPointDamage = 0;			//武器攻
    public int talentPointDefence = 0;			//武器防
    public int talentPointCrit  = 0;			//武器暴

    public int equipAddHp;						//装备加血
    public int equipAddDamage;					//装备加攻
    public int equipAddDefence;					//装备加防
    public int equipAddCrit;					//装备加暴
}
public class HeroSlugSkillData : GoodsItemBase
{
    /// <summary>
    /// A struct, so entries read back from skillDataList are copies; to change one, write the
    /// modified copy back at its index.
    /// </summary>
    public struct SkillData
    {
        public int skillId {get;set;}
        public int level {get;set;}
        public int exp {get;set;}
    }
    public List<SkillData> skillDataList = new List<SkillData>(); 
}
//英雄信息
public class BagHeroInfo : HeroSlugSkillData{}

//手下信息
public class BagSlugInfo : HeroSlugSkillData{}


public class BagPropInfo : GoodsItemBase
{
    public string itemName;
    public GoodsItemQuality quality;
    public string goodsIcon;
    public string goodsDes;
    public PropTargetType targetType;
}


public class BagStuffInfo : GoodsItemBase
{
    public string itemName;
    public GoodsItemQuality quality;
    public string goodsIcon;
    public string goodsDes;
}
public class BagEquipmentInfo : GoodsItemBase{}
public class BagComponentInfo : GoodsItemBase{}
public class BagSpecialtyInfo : GoodsItemBase{}
public class BagHeroFragmentInfo : GoodsItemBase{}
public class BagSlugFragmentInfo : GoodsItemBase{}
public class BagEquipmentFragmentInfo : GoodsItemBase{}
public class BagAssemblyFragmentInfo : GoodsItemBase{}
public class HeadInfoItem : GoodsItemBase
{
	public string icon;
	public string name;
	public string desc;
}

namespace GoodsInfo
{
public class GoodsInfoManager
{
    private GoodsInfoManager() { }
    private static GoodsInfoManager instance = null;
    private static readonly object padlock = new object();

    public static GoodsInfoManager GetInstance
    {
        get
        {
            // Every access takes the lock, so the instance is created once even when it is first
            // reached from several threads.
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new GoodsInfoManager();
                }
                return instance;
            }
        }
    }

	//物品类型 
	public const int GOODS_TYPE_HERO = 101;									//英雄
	/// <summary>
	/// These constants are the three-digit prefixes GetGoodsType returns: 1xx characters, 2xx gear,
	/// 3xx fragments, 4xx props, 5xx stuff and 6xx head items.
	/// </summary>
	public const int GOODS_TYPE_SLUG = 102;									//手下
	public const int GOODS_TYPE_SPECIALTY = 200;							//特技
	public const int GOODS_TYPE_EQUIPMENT = 201;							//装备
	public const int GOODS_TYPE_ASSEMBLY = 202;								//组件
	
	public const int GOODS_TYPE_HERO_FRAGMENT = 301;						//英雄碎片
	public const int GOODS_TYPE_SLUG_FRAGMENT = 302;						//手下碎片
	public const int GOODS_TYPE_ASSEMBLY_FRAGMENT = 305;					//组件碎片

	public const int GOODS_TYPE_PROP_EXP_MEDICINE = 401;					//英雄药剂
	public const int GOODS_TYPE_PROP_ENERGY_MEDICINE = 402;					//体力药剂
	public const int GOODS_TYPE_PROP_SPIRIT_MEDICINE = 403;					//精神药剂
	public const int GOODS_TYPE_PROP_REFINE = 404;							//炼体石

	public const int GOODS_TYPE_STUFF_BREAKTHROUGH_MEDICINE = 501;			//突破药剂
	public const int GOODS_TYPE_STUFF_BREAKTHROUGH_STONE = 503;				//突破宝石
	public const int GOODS_TYPE_STUFF_SPECIALTY_STONE = 504;				//天赋宝石
    public const int GOODS_TYPE_STUFF_REFRESH_ITEM = 505;					//刷新卷轴
    public const int GOODS_TYPE_STUFF_HERO_MILITARY_RANK = 506;				//英雄军衔升级材料
    public const int GOODS_TYPE_STUFF_EQUIP_MILITARY_RANK = 507;			//装备军衔升级材料
    public const int GOODS_TYPE_STUFF_SWEEP_ITEM = 508;						//扫荡卷轴

	public const int GOODS_TYPE_HEAD = 601;
	public const int GOODS_TYPE_HEADFRAME = 602;

	/// <summary>
	/// Returns the first three decimal digits of configId; for example 201005 becomes "201" and so
	/// 201, GOODS_TYPE_EQUIPMENT. Zero or negative ids return 0, and a positive id below 100 has
	/// fewer than three digits, which makes Substring throw.
	/// </summary>
	public int GetGoodsType(int configId)
	{
		if (configId <= 0)
		{
			return 0;
		}

		string sConfigId = configId.ToString ();
		sConfigId = sConfigId.Substring (0, 3);

		return int.Parse (sConfigId);			//英雄101 | 手下102 | 特技200 | 装备201 | 组件202
	}

	/// <summary>
	/// Builds a fresh BagHeroInfo by asking Lua BattleTeamManager.GetHeroAttr for one attribute per
	/// call. A null or empty result leaves that field at its default, and a non-numeric result
	/// makes Parse throw. Skills, exp and equipment bonuses are not filled here.
	/// </summary>
	public BagHeroInfo GetMyHeroInfo()
	{
        BagHeroInfo heroInfo = new BagHeroInfo();
	    object[] result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "cardId");
		if(result != null && result.Length > 0)
		{
			// The hero's cardId is stored as gId.
			heroInfo.gId = int.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "configId");
		if(result != null && result.Length > 0)
		{
			heroInfo.configId = int.Parse (result[0].ToString ());
		} 

		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "level");
		if(result != null && result.Length > 0)
		{
			heroInfo.level = int.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "breakLevel");
		if(result != null && result.Length > 0)
		{
			heroInfo.breakLevel = int.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "hpPoint");
		if(result != null && result.Length > 0)
		{
            heroInfo.talentPointHp = int.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "damagePoint");
		if(result != null && result.Length > 0)
		{
            heroInfo.talentPointDamage = int.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "defencePoint");
		if(result != null && result.Length > 0)
		{
            heroInfo.talentPointDefence = int.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "critPoint");
		if(result != null && result.Length > 0)
		{
            heroInfo.talentPointCrit = int.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "hp");
		if(result != null && result.Length > 0)
		{
            heroInfo.hp = float.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "damage");
		if(result != null && result.Length > 0)
		{
            heroInfo.damage = float.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "defence");
		if(result != null && result.Length > 0)
		{
            heroInfo.defence = float.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "crit");
		if(result != null && result.Length > 0)
		{
            heroInfo.crit = float.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "power");
		if(result != null && result.Length > 0)
		{
            heroInfo.power = float.Parse (result[0].ToString ());
		} 

        result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "critRate");
		if(result != null && result.Length > 0)
		{
            heroInfo.critRate = float.Parse (result[0].ToString ());
		} 
		// The Lua keys damageAddition and damageDerate map onto the fields damageAddtion and
		// damageRedution.
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "damageAddition");
		if(result != null && result.Length > 0)
		{
			heroInfo.damageAddtion = float.Parse (result[0].ToString ());
		} 
		result = Util.CallMethod("BattleTeamManager", "GetHeroAttr", "damageDerate");
		if(result != null && result.Length > 0)
		{
			heroInfo.damageRedution = float.Parse (result[0].ToString ());
		} 

		return heroInfo;
	}

	/// <summary>
	/// In demo mode, returns DemoData's slug without calling Lua. Otherwise, asks Lua
	/// GoodsInfoManager.GetBagSlugInfo for gId and returns null when no result comes back.
	/// </summary>
	public BagSlugInfo GetSlugInfo(int gId)
	{
		if (DemoData.useDemoData) {
			return DemoData.GetSlugInfo(gId);
		}
        object[] result = Util.CallMethod("GoodsInfoManager", "GetBagSlugInfo", gId);
		if(result != null && result.Length > 0)
		{
            BagSlugInfo retInfo = new BagSlugInfo();
            // The first result must be a LuaTable; anything else leaves tmpRet null, and the key
            // lookups below then throw.
            var ret = result[0] as LuaTable;
            var tmpRet = ret;
            // Each top-level key is optional, and a missing one leaves its field at zero.
            if (tmpRet["gId"] != null) {
                retInfo.gId = int.Parse(tmpRet["gId"].ToString());
            }
            if (tmpRet["configId"] != null) {
                retInfo.configId = int.Parse(tmpRet["configId"].ToString());
            }
            if (tmpRet["level"] != null) {
                retInfo.level = int.Parse(tmpRet["level"].ToString());
            }
            if (tmpRet["exp"] != null) {
                retInfo.exp = int.Parse(tmpRet["exp"].ToString());
            }
            if (tmpRet["breakLevel"] != null) {
                retInfo.breakLevel = int.Parse(tmpRet["breakLevel"].ToString());
            }
            // Slug talent points come from the casting* keys.
            if (tmpRet["castingHp"] != null) {
                retInfo.talentPointHp = int.Parse(tmpRet["castingHp"].ToString());
            }
            if (tmpRet["castingDamage"] != null) {
                retInfo.talentPointDamage = int.Parse(tmpRet["castingDamage"].ToString());
            }
            if (tmpRet["castingDefence"] != null) {
                retInfo.talentPointDefence = int.Parse(tmpRet["castingDefence"].ToString());
            }
            if (tmpRet["castingCrit"] != null) {
                retInfo.talentPointCrit = int.Parse(tmpRet["castingCrit"].ToString());
            }
            // Unlike the top-level keys, once cardAttr is present all eight of its keys must be
            // there, because ToString on a missing one throws.
            var attr = tmpRet["cardAttr"] as LuaInterface.LuaTable;
            if (attr != null) {
                retInfo.hp = float.Parse(attr["hp"].ToString());
                retInfo.damage = float.Parse(attr["damage"].ToString());
                retInfo.defence = float.Parse(attr["defence"].ToString());
                retInfo.crit = float.Parse(attr["crit"].ToString());
                retInfo.power = float.Parse(attr["power"].ToString());
                retInfo.critRate = float.Parse(attr["critRate"].ToString());
                retInfo.damageAddtion = float.Parse(attr["damageAddition"].ToString());
                retInfo.damageRedution = float.Parse(attr["damageDerate"].ToString());
            }
            var skills = tmpRet["skills"] as LuaInterface.LuaTable;
            if (skills != null) {
                // Walks every entry of the skills table. Entries that are not tables or have no id
                // are skipped, but an entry with an id must also carry level and exp.
                IDictionaryEnumerator tables = skills.GetEnumerator();
                tables.Reset();
                while (tables.MoveNext()) {
                    var skillTable = tables.Value as LuaInterface.LuaTable;
                    if (skillTable != null && skillTable["id"] != null) {
                        int skillId = int.Parse(skillTable["id"].ToString());
                        int skillLevel = int.Parse(skillTable["level"].ToString());
                        int skillExp = int.Parse(skillTable["exp"].ToString());
                        HeroSlugSkillData.SkillData skillData;
                        skillData = new HeroSlugSkillData.SkillData();
                        skillData.skillId = skillId;
                        skillData.level = skillLevel;
                        skillData.exp = skillExp;
                        retInfo.skillDataList.Add(skillData);
                    }
                }
            }
            return retInfo;
		}else {
			return null;
		}
	}
}
}
