/*
 * Holds the current battle team as a lazily created, lock-guarded singleton: a team id plus a list
 * of member entries, each a member id and a hero flag. Outside demo mode the FightTeam getter
 * rebuilds the list on each read. It does this by calling Util.CallMethod with "BattleTeamManager"
 * and "GetFightTeam", then converting each row of the returned Lua table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class BattleTeamManagerMemberInfo
{
    public BattleTeamManagerMemberInfo(int memberGid, bool isHero)
    {
        MemberGID = memberGid;
        IsHero = isHero;
    }
    public int MemberGID { get; set; }
    public bool IsHero { get; set; }
}
public class BattleTeamManager
{
    private int battleTeamId;
    private List<BattleTeamManagerMemberInfo> fightTeam = new List<BattleTeamManagerMemberInfo>();

    private static BattleTeamManager instance = null;
    private static readonly object padlock = new object();

    public BattleTeamManager()
    {
    }

    /// <summary>
    /// The lock lets only one thread at a time create or read the instance, so concurrent first
    /// calls share one object.
    /// </summary>
    public static BattleTeamManager GetInstance
    {
        get
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new BattleTeamManager();
                }
                return instance;
            }
        }
    }

    public int BattleTeamId
    {
        get
        {
            return battleTeamId;
        }
        set 
        {
            battleTeamId = value;
        }
    }

    public List<BattleTeamManagerMemberInfo> FightTeam
    {
        get
        {
            // In demo mode the stored list is returned as is, without asking Lua.
            if (DemoData.useDemoData)
            {
                return fightTeam;
            }
            // After Clear the count is zero, so the branch below always runs and the list is
            // refilled from the first value Lua returns.
            fightTeam.Clear();
            if (fightTeam.Count <= 0)
            {
                object[] param = Util.CallMethod("BattleTeamManager", "GetFightTeam", new object[0]);
                LuaTable t = param[0] as LuaTable;
                System.Collections.IDictionaryEnumerator iter = t.GetEnumerator();
                iter.Reset();
                while (iter.MoveNext())
                {
                    LuaTable tableInfo = iter.Value as LuaTable;
                    // int.Parse throws FormatException if the string form of MemberGID is not an
                    // integer, for example "3.5".
                    int memberGid = int.Parse(tableInfo["MemberGID"].ToString());
                    string isHeroStr = tableInfo["IsHero"].ToString();
                    bool isHero = false;
                    // The flag is true only when the string form is exactly "True"; a Lua string
                    // "true" or the number 1 gives false.
                    if (isHeroStr == "True")
                    {
                        isHero = true;
                    }
                    else
                    {
                        isHero = false;
                    }
                    fightTeam.Add(new BattleTeamManagerMemberInfo(memberGid, isHero));
                }
            }
            return fightTeam;
        }
        set 
        {
            fightTeam = value;
        }
    }

    /// <summary>
    /// 重置战斗队伍数据
    /// </summary>
    public void ResetFightTeamInfo()
    {
        BattleTeamId = 0;
        // Reading FightTeam here means that, outside demo mode, the list is first refetched from
        // Lua and then emptied.
        FightTeam.Clear();
    }
}
