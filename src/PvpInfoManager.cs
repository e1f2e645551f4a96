/*
 * Holds both team rosters for a PVP match in a lazily created singleton. BeginPVP rebuilds the
 * local roster from the fight team and the enemy roster from a Lua table, then broadcasts
 * GoToGamePVP to C# listeners and Lua. Each entry is a PvpTeamInfo carrying either hero or slug
 * data plus a Position, which the floor manager uses as a slot index. Counts and indexed getters
 * expose the lists, and the getters index directly, so an index outside 0 to count-1 throws.
 */
using System;
using System.Collections.Generic;

#region 队伍数据类
/// <summary>
/// One roster entry: IsHero selects which of HeroInfo or SlugInfo is filled, and Position is the
/// slot index.
/// </summary>
public class PvpTeamInfo
{
    #region 属性
    public BagSlugInfo SlugInfo { get; set; }
    public BagHeroInfo HeroInfo { get; set; }
    public bool IsHero { get; set; }
    public int Position { get; set; }
    #endregion
}

public class PvpInfoManager
{
    #region 外部变量
    public const int MaxSlugMun = 3;
    #endregion
    #region 内部变量
    #region 私有变量
    //保存PVP队伍
    private List<PvpTeamInfo> listPVPTeam = new List<PvpTeamInfo>();
    //保存PVP敌人
    private List<PvpTeamInfo> listPVPEnemy = new List<PvpTeamInfo>();
    #endregion
    #endregion

    #region 单例模式
    private static PvpInfoManager pvpTeamDataManager = null;
    #endregion

    #region 属性
    public List<PvpTeamInfo> ListPVPTeam
    {
        get
        {
            return listPVPTeam;
        }
    }
    public List<PvpTeamInfo> ListPVPEnemy
    {
        get
        {
            return listPVPEnemy;
        }
    }

    /// <summary>
    /// Created on first access and kept in a static field for the rest of the process.
    /// </summary>
    public static PvpInfoManager GetInstance
    {
        get
        {
            if (pvpTeamDataManager == null)
            {
                pvpTeamDataManager = new PvpInfoManager();
            }
            return pvpTeamDataManager;
        }
    }

    public PvpTeamInfo GetMyTeamInfoByIndex(int index)
    {
        return listPVPTeam[index];
    }
    public PvpTeamInfo GetEnemySlugInfoByIndex(int index)
    {
        return listPVPEnemy[index];
    }
    #endregion

    #region 外部接口
    public int MyTeamCout
    {
        get
        {
            return listPVPTeam.Count;
        }
    }
    public int EnemyTeamCout
    {
        get
        {
            return listPVPEnemy.Count;
        }
    }
    #endregion

    #region 外部使用
    public bool normalPVP = true;
    /// <summary>
    /// 设置PVP队伍
    /// </summary>
    public void SetMyTeamData()
    {
        // Rebuilds from scratch. Slots whose MemberGID is 0 or below are skipped, and Position
        // keeps the fight-team index, so gaps remain. For example, members in slots 0 and 2 give
        // two entries with positions 0 and 2.
        listPVPTeam.Clear();
        int count = BattleTeamManager.GetInstance.FightTeam.Count;
        for (int i = 0; i < count; i++)
        {
            BattleTeamManagerMemberInfo battleTeamInfo = BattleTeamManager.GetInstance.FightTeam[i];
            if (battleTeamInfo.MemberGID > 0)//队伍已有角色
            {
                if (battleTeamInfo.IsHero)//英雄
                {
                    PvpTeamInfo pvpTeamInfo = new PvpTeamInfo();
                    pvpTeamInfo.IsHero = true;

                    // Hero entries take the player's own hero info rather than a lookup by
                    // MemberGID.
                    BagHeroInfo heroInfo = GoodsInfo.GoodsInfoManager.GetInstance.GetMyHeroInfo();
                    pvpTeamInfo.HeroInfo = heroInfo;

                    pvpTeamInfo.Position = i;
                    listPVPTeam.Add(pvpTeamInfo);

                }
                else//slug
                {

                    BagSlugInfo slugInfo = GoodsInfo.GoodsInfoManager.GetInstance.GetSlugInfo(battleTeamInfo.MemberGID);
                    PvpTeamInfo pvpTeamInfo = new PvpTeamInfo();
                    pvpTeamInfo.IsHero = false;
                    pvpTeamInfo.SlugInfo = slugInfo;

                    pvpTeamInfo.Position = i;
                    listPVPTeam.Add(pvpTeamInfo);


                }
            }
        }
    }

    /// <summary>
    /// 设置PVP队敌人数据
    /// </summary>
    public void SetEnemyTeamData(LuaInterface.LuaTable enemyData)
    {
        // Each card in cardList becomes one entry, with Position taken from the order in which the
        // enumerator yields it.
        listPVPEnemy.Clear();


        LuaInterface.LuaTable cardList = enemyData["cardList"] as LuaInterface.LuaTable;

        System.Collections.IDictionaryEnumerator itr = cardList.GetEnumerator();
        itr.Reset();

        // Bonus fields arrive in ten-thousandths, so 2500 becomes 0.25. Each value is converted to
        // int first and then divided as a float.
        const int PERCENT = 10000;
        /// <summary>
        /// lift的血量增加百分比
        /// </summary>
        float hpAddPercent = (float)System.Convert.ToInt32(enemyData["hpAddPercent"]) / PERCENT;
        /// <summary>
        /// slug伤害系数， 伤害增加百分比， 为了和以前区分
        /// </summary>
        float damageAddPercent = (float)System.Convert.ToInt32(enemyData["damageAddPercent"]) / PERCENT;
        /// <summary>
        /// lift的防御力增加百分比
        /// </summary>
        float defenceAddPercent = (float)System.Convert.ToInt32(enemyData["defenceAddPercent"]) / PERCENT;
        /// <summary>
        /// lift的暴击增加百分比
        /// </summary>
        float crtAddPercent = (float)System.Convert.ToInt32(enemyData["crtAddPercent"]) / PERCENT;
        /// <summary>
        ///  lift伤害加成
        /// </summary>
        float damageAddition = (float)System.Convert.ToInt32(enemyData["damageAddition"]) / PERCENT;
        /// <summary>
        /// lift伤害减免
        /// </summary>
        float damageDerate = (float)System.Convert.ToInt32(enemyData["damageDerate"]) / PERCENT;
        // The counter advances for every card, including types that produce no entry, so such a
        // card leaves its position empty. For example, hero, other, slug gives positions 0 and 2.
        int cnt = 0;
        while (itr.MoveNext())
        {
            LuaInterface.LuaTable slugInfo = itr.Value as LuaInterface.LuaTable;
            int cardId = System.Convert.ToInt32(slugInfo["cardId"]);

            int type = GoodsInfo.GoodsInfoManager.GetInstance.GetGoodsType(cardId);

            PvpTeamInfo pvpTeamInfo = new PvpTeamInfo();
            if (type == GoodsInfo.GoodsInfoManager.GOODS_TYPE_HERO)
            {
                pvpTeamInfo.IsHero = true;
                BagHeroInfo heroInfo = new BagHeroInfo();

                // Hero stats are copied from the card fields as they are.
                heroInfo.hp = System.Convert.ToInt32(slugInfo["cardHp"]);
                heroInfo.crit = System.Convert.ToInt32(slugInfo["cardCrit"]);
                heroInfo.damage = System.Convert.ToInt32(slugInfo["cardDamage"]);
                heroInfo.defence = System.Convert.ToInt32(slugInfo["cardDefence"]);
                heroInfo.configId = cardId;
                heroInfo.level = System.Convert.ToInt32(slugInfo["cardLevel"]);

                heroInfo.damageAddtion = System.Convert.ToInt32(slugInfo["cardDamageAddition"]);
                heroInfo.damageRedution = System.Convert.ToInt32(slugInfo["cardDamageDerate"]);


                pvpTeamInfo.HeroInfo = heroInfo;
                pvpTeamInfo.Position = cnt;
                listPVPEnemy.Add(pvpTeamInfo);
            }
            else if (type == GoodsInfo.GoodsInfoManager.GOODS_TYPE_SLUG)
            {
                BagSlugInfo slugTeamInfo = new BagSlugInfo();

                // Slug stats come from the same card fields as hero stats.
                slugTeamInfo.hp = System.Convert.ToInt32(slugInfo["cardHp"]);
                slugTeamInfo.crit = System.Convert.ToInt32(slugInfo["cardCrit"]);
                slugTeamInfo.damage = System.Convert.ToInt32(slugInfo["cardDamage"]);
                slugTeamInfo.defence = System.Convert.ToInt32(slugInfo["cardDefence"]);
                slugTeamInfo.configId = cardId;
                slugTeamInfo.level = System.Convert.ToInt32(slugInfo["cardLevel"]);

                slugTeamInfo.damageAddtion = System.Convert.ToInt32(slugInfo["cardDamageAddition"]);
                slugTeamInfo.damageRedution = System.Convert.ToInt32(slugInfo["cardDamageDerate"]);

                pvpTeamInfo.IsHero = false;
                pvpTeamInfo.SlugInfo = slugTeamInfo;
                pvpTeamInfo.Position = cnt;
                listPVPEnemy.Add(pvpTeamInfo);

            }
            ++cnt;

            // Skills in skillInfo are appended to the entry just built; a card with no skillInfo
            // table gets no skills added.
            LuaInterface.LuaTable skillList = slugInfo["skillInfo"] as LuaInterface.LuaTable;
            if (skillList != null)
            {
                System.Collections.IDictionaryEnumerator itrSkill = skillList.GetEnumerator();
                itrSkill.Reset();

                while (itrSkill.MoveNext())
                {
                    LuaInterface.LuaTable skillInfo = itrSkill.Value as LuaInterface.LuaTable;

					HeroSlugSkillData.SkillData skillData;
					skillData = new HeroSlugSkillData.SkillData();
					skillData.skillId = System.Convert.ToInt32(skillInfo["skillConfigId"]);
					skillData.level = System.Convert.ToInt32(skillInfo["skillLevel"]);
                    if (pvpTeamInfo.IsHero)
                    {
						pvpTeamInfo.HeroInfo.skillDataList.Add(skillData);
                    }
                    else
                    {
						pvpTeamInfo.SlugInfo.skillDataList.Add(skillData);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 开始Pvp
    /// </summary>
    public void BeginPVP(LuaInterface.LuaTable enemyData)
    {
        // Both rosters are filled before the broadcast, so listeners that start the match see the
        // current data.
        SetMyTeamData();
        SetEnemyTeamData(enemyData);

        GMessenger.Broadcast("GoToGamePVP");
        LuaScriptMgr.Instance.CallLuaFunction("ViewEvent.Brocast", "GoToGamePVP");
    }
    #endregion
}
#endregion
