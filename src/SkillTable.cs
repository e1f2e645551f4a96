/*
 * Caches skill rows from the SkillData text asset in a static dictionary keyed by ID. Get loads
 * lazily when the dictionary is empty and returns null for unknown IDs. Clear empties the
 * dictionary so the next Get reloads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能数据表
/// </summary>
public class SkillTable
{
    public static Dictionary<int, ResSkill> datas = new Dictionary<int, ResSkill>();
    
    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/SkillData");
            if (asset != null)
                return asset.text;

            return null;
        }
    }
    
    /// <summary>
    /// 从文本中加载数据表
    /// </summary>
    /// <param name="text"></param>
    public static void Load(string text)
    {
        List<ResSkill> listTmp = new List<ResSkill>();
        listTmp = TableLoader<ResSkill>.LoadFromText(text);
        Init(listTmp);
    }

    public static void Init(List<ResSkill> temps)
    {
        for (int i = 0; i < temps.Count; i++)
        {
            // Dictionary.Add throws on a repeated ID, so a second Load needs a Clear first.
            datas.Add(temps[i].ID, temps[i]);
        }
    }

    /// <summary>
    /// Get() with the default -1 only ensures loading, and returns null unless a row has that ID.
    /// </summary>
    public static ResSkill Get( int id = -1 )
    {
        if ( datas.Count <= 0 )
        {
            Load( CSVText );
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
    }
}
