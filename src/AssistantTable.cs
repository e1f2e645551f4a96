/*
 * Caches assistant rows from the AssistantData text asset in a static dictionary keyed by ID. Get
 * loads the asset on first use. Load parses the text and hands the rows to Init, which prepares
 * and indexes each one. Clear empties the cache so the next Get reloads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AssistantTable 
{
    // 表数据
    public static Dictionary<int, ResAssistant> datas = new Dictionary<int, ResAssistant>();

    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/AssistantData");
            if (asset != null)
                return asset.text;

            return null;
        }
    }
    public static void Load(string text)
    {
        List<ResAssistant> listTmp = new List<ResAssistant>();
        listTmp = TableLoader<ResAssistant>.LoadFromText(text);
        Init(listTmp);
    }
    public static void Init(List<ResAssistant> temps)
    {
        ResAssistant rs = null;
        for (int i = 0; i < temps.Count; i++)
        {
            rs = temps[i];
            // Runs before the row is added, so every row reachable through datas has had its
            // attribute data prepared.
            rs.InitAttrData();

            // Dictionary.Add throws on a repeated ID, so Load must not run twice without a Clear
            // in between.
            datas.Add(rs.ID, rs);
        }
    }

    public static ResAssistant Get(int id = -1)
    {
        if (datas.Count <= 0)
        {
            Load(CSVText);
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
