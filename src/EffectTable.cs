/*
 * Caches effect rows from the EffectData text asset in a static dictionary keyed by ID. Get loads
 * lazily when the dictionary is empty and returns null for unknown IDs. Clear empties the
 * dictionary so the next Get reloads from the asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特效数据表
/// </summary>
public class EffectTable
{
    public static Dictionary<int, ResEffect> datas = new Dictionary<int, ResEffect>();
    
    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/EffectData");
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
        List<ResEffect> listTmp = new List<ResEffect>();
        listTmp = TableLoader<ResEffect>.LoadFromText(text);
        Init(listTmp);
    }

    public static void Init(List<ResEffect> temps)
    {
        for (int i = 0; i < temps.Count; i++)
        {
            // A repeated ID throws from Dictionary.Add, so loading twice without Clear fails.
            datas.Add(temps[i].ID, temps[i]);
        }
    }

    public static ResEffect Get( int id = -1 )
    {
        // If the asset is missing or yields no rows, the table stays empty and each Get tries to
        // load again.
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
