/*
 * Static store of boss-mode state: two fixed tables keyed by boss ID, the selected boss, its HP,
 * and flags. The static constructor fills the tables, and BossHP never holds a negative value.
 * GetBossEscapeTime formats a number of seconds as two-digit minutes and seconds with localized
 * unit terms. BossSkeletonDataAsset chooses a boss index from the boss mode, a Lua call in the
 * brave-tower state, or the selected instance, and loads that boss's skeleton data from the Boss/
 * resource folder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBossMode : MonoBehaviour
{
    /// <summary>
    /// BossNeedStageIndex maps each boss ID to a stage ID, and MapStageTable maps the same IDs to a
    /// stage label.
    /// </summary>
    private static Dictionary<int, int> BossNeedStageIndex;
    private static Dictionary<int, string> MapStageTable;
    private static int _bossHP;
    private static int _selectedBossUID;
    static UIBossMode()
    {
        Dictionary<int, int> bossNeedStageIndex = new Dictionary<int, int>();
        bossNeedStageIndex.Add(202001, 101010);
        bossNeedStageIndex.Add(202002, 102010);
        bossNeedStageIndex.Add(202003, 103010);
        bossNeedStageIndex.Add(202004, 104010);
        bossNeedStageIndex.Add(202005, 105010);
        bossNeedStageIndex.Add(202006, 101110);
        bossNeedStageIndex.Add(202007, 102110);
        bossNeedStageIndex.Add(202008, 103110);
        bossNeedStageIndex.Add(202009, 104110);
        bossNeedStageIndex.Add(202010, 105110);
        bossNeedStageIndex.Add(202011, 101210);
        bossNeedStageIndex.Add(202012, 102210);
        bossNeedStageIndex.Add(202013, 103210);
        bossNeedStageIndex.Add(202014, 104210);
        bossNeedStageIndex.Add(202015, 105210);
        BossNeedStageIndex = bossNeedStageIndex;
        Dictionary<int, string> mapStageTable = new Dictionary<int, string>();
        mapStageTable.Add(202001, "1-10");
        mapStageTable.Add(202002, "2-10");
        mapStageTable.Add(202003, "3-10");
        mapStageTable.Add(202004, "4-10");
        mapStageTable.Add(202005, "5-10");
        mapStageTable.Add(202006, "6-10");
        mapStageTable.Add(202007, "7-10");
        mapStageTable.Add(202008, "8-10");
        mapStageTable.Add(202009, "9-10");
        mapStageTable.Add(202010, "10-10");
        mapStageTable.Add(202011, "11-10");
        mapStageTable.Add(202012, "12-10");
        mapStageTable.Add(202013, "13-10");
        mapStageTable.Add(202014, "14-10");
        mapStageTable.Add(202015, "15-10");
        MapStageTable = mapStageTable;
        _bossHP = 0;
    }

    public static bool FirstBossMode { get; set; }
    public static bool IsBossMode { get; set; }
    public static int Damage { get; set; }
    /// <summary>
    /// Negative values are stored as 0. Example: HP 30 set to 30 - 50 = -20 stays at 0.
    /// </summary>
    public static int BossHP 
    { 
        get
        {
            return _bossHP;
        }
        set
        { 
            _bossHP = value;
            if (_bossHP < 0)
            {
                _bossHP = 0;
            }
        }
    }
    public static BossModeInfo BossMode { get; set; }
    /// <summary>
    /// Read-only; changed together with BossModeIndex through SetCurrentBoss.
    /// </summary>
    public static int FoundBossUID
    {
        get
        {
            return _selectedBossUID;
        }
    }
    public static int BossModeIndex { get; set; }
    public static bool IsSpecialAttack { get; set; }

    public static void SetCurrentBoss(int uid, int index)
    {
        _selectedBossUID = uid;
        BossModeIndex = index;
    }

    /// <summary>
    /// Example: 125.7 gives floor(2.095) = 2 minutes, shown as "02", and floor(5.7) = 5 seconds,
    /// shown as "05". Values of 100 minutes or more produce three digits.
    /// </summary>
    public static string GetBossEscapeTime(float LastTime)
    {
        int minutes = (int)Mathf.Floor(LastTime / 60f);
        string minutesText = minutes.ToString();
        if (minutes < 10)
        {
            minutesText = "0" + minutesText;
        }
        int seconds = (int)Mathf.Floor(LastTime % 60f);
        string secondsText = seconds.ToString();
        if (seconds < 10)
        {
            secondsText = "0" + secondsText;
        }
        return minutesText + GameDataManager.GetInstance.GetStringTermDBInfo(13503) + " " + secondsText + GameDataManager.GetInstance.GetStringTermDBInfo(13504);
    }

    /// <summary>
    /// Boss mode takes precedence, then the brave-tower state, whose Lua function's first result is
    /// converted to int, then the selected instance.
    /// </summary>
    public static SkeletonDataAsset BossSkeletonDataAsset()
    {
        int bossIndex = -1;
        if (IsBossMode)
        {
            bossIndex = BossMode.SlugIndex; 
        }
		else if(InstanceManager.GetInstance.GameState == GameStateType.GameBraveTower)
		{
			bossIndex = System.Convert.ToInt32((LuaScriptMgr.Instance.CallLuaFunction("BraveTowerInfoManager.GetBossId", new object[0]))[0]);
		}
        else
        {
            bossIndex = InstanceDataManager.GetInstance.SelectInstanceInfo.bossModeIndex;
        }
		MSBossInfo bossInfo = MSBossDataTable.Get(bossIndex); 

        // Returns null when the table has no boss for the index.
        if(bossInfo != null)
        {
			return Resource.Load<SkeletonDataAsset>("Boss/" + bossInfo.SkeletonData);
        }
        return null;
    }

    /// <summary>
    /// Same lookup and load for an explicit boss ID.
    /// </summary>
    public static SkeletonDataAsset BossSkeletonDataAsset(int bossID)
    {
		MSBossInfo bossInfo = MSBossDataTable.Get( bossID ); 
        if (bossInfo != null)
        {
			return Resource.Load<SkeletonDataAsset>("Boss/" + bossInfo.SkeletonData);
        }
        return null;
    }    
}
