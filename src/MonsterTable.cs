/*
 * Loads monster rows per stage from Table/Text/MSEnemyData/<stage> and keeps two indexes. datas
 * maps each ID to the first row seen with it across all stages, and preloadDatas collects every
 * row loaded for each stage name. Get takes the stage from the running instance in play mode or
 * from the editor generator otherwise, and loads that stage if it has not been seen. A negative ID
 * only preloads the current stage. Clear empties both indexes together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using LuaInterface;

// Monster数据表
public class MonsterTable
{
    
    // 表数据
    public static Dictionary<int, ResMonster> datas = new Dictionary<int, ResMonster>();

    /// <summary>
    /// A stage's list grows with each Load for that stage name.
    /// </summary>
    public static Dictionary<string, List<ResMonster>> preloadDatas = new Dictionary<string, List<ResMonster>>();

    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/MonsterData");
            if (asset != null)
                return asset.text;

            return null;
        }
    }

    public static string GetCSVText(string stageIndex)
    {
        TextAsset asset = Resources.Load<TextAsset>("Table/Text/MSEnemyData/" + stageIndex);
        if (asset != null)
        {
            return asset.text;
        }
        return null;
    }

    public static void Load(string stageName, string text)
    {
        List<ResMonster> listTmp = new List<ResMonster>();
        listTmp = TableLoader<ResMonster>.LoadFromText(text);
        Init(stageName, listTmp);
    }
    public static void Init(string stageName, List<ResMonster> temps)
    {
        ResMonster rs = null;
        for (int i = 0; i < temps.Count; i++)
        {
            rs = temps[i];
            rs.InitAttrData();
            // First row wins: if stage A loads ID 10 and stage B later loads its own ID 10, datas
            // keeps stage A's row, while preloadDatas for B still receives B's row.
            if (!datas.ContainsKey(rs.ID))
            {
                datas.Add(rs.ID, rs);
            }
            if (preloadDatas.ContainsKey(stageName))
            {
                preloadDatas[stageName].Add(rs);
            }
            else
            {
                List<ResMonster> list = new List<ResMonster>();
                list.Add(rs);
                preloadDatas.Add(stageName, list);
            }
        }
    }

    public static ResMonster Get( int id )
    {
        string stage;
        // Preload path: loads the current stage without checking preloadDatas, so each call
        // appends that stage's rows again, then returns null.
        if (id < 0)
        {
			stage = InstanceManager.GetInstance.GetStageIndex();
            Load( stage, GetCSVText(stage) );
			
            return null;
        }
        
        // 游戏的时候
        if (Application.isPlaying == true)
        {
			stage = InstanceManager.GetInstance.GetStageIndex();
        }
        else    // 编辑器的时候
        {
			stage = MSObjectGenerator.Instance.CurEditorStageID;
        }

        // Loads when nothing is loaded yet or the current stage has not been seen.
        if (datas.Count <= 0 || !preloadDatas.ContainsKey(stage))
        {
            Load(stage, GetCSVText( stage ));
        }

        if (datas.ContainsKey(id))
            return datas[id];
        return null;
    }

    public static int Count()
    {
        return datas.Count;
    }

    public static void Clear()
    {
        datas.Clear();
        preloadDatas.Clear();
    }

    public static LuaTable GetLuaTable()
    {
        // Builds a new Lua table from preloadDatas on every call; nothing is cached.
        return Util.ParseMonsterDictionaryToLuatable(preloadDatas);
    }
}
