/*
 * Caches buff rows from the BuffData text asset in a static dictionary keyed by ID, loading lazily
 * on the first Get. It also converts that dictionary into a Lua table on demand. Clear drops both
 * the rows and the cached Lua table, so the two stay in step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

/// <summary>
/// 增益数据表
/// </summary>
public class BuffTable
{
    public static Dictionary<int, ResBuff> datas = new Dictionary<int, ResBuff>();

    /// <summary>
    /// Cached Lua view of datas, built by the first GetLuaTable call and reset only by Clear.
    /// </summary>
    private static LuaTable luaTable = null;
    
    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/BuffData");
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
        List<ResBuff> listTmp = new List<ResBuff>();
        listTmp = TableLoader<ResBuff>.LoadFromText(text);
        Init(listTmp);
    }

    public static void Init(List<ResBuff> temps)
    {
        for (int i = 0; i < temps.Count; i++)
        {
            // A repeated ID makes Dictionary.Add throw, so a second Load without Clear fails on
            // the first row already present.
            datas.Add(temps[i].ID, temps[i]);
        }
    }

    public static ResBuff Get( int id = -1 )
    {
        // While the table is still empty, every call reads and parses the asset again.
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

        luaTable = null;
    }

    public static LuaTable GetLuaTable()
    {
        // This does not load datas itself; call Get first so the table it builds has rows.
        if(luaTable == null)
        {
           luaTable = Util.ParseBuffDictionaryToLuatable(datas);
        }

        return luaTable;
    }
}
