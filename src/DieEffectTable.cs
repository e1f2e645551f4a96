/*
 * Looks up death effects by skeleton name and animation action. Rows from the DieEffect text asset
 * are kept in a list rather than a dictionary, so lookups scan linearly and duplicate keys are
 * allowed. Get and GetEffect both load the asset when the list is empty. GetLuaTable builds a Lua
 * table from the list once and keeps it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

/// <summary>
/// One death effect row; GetEffect matches Name against the skeleton name and Action against the
/// action.
/// </summary>
public class ResDieEffect
{
    int id;
    string name;
    string action;
    int effect;
    
    public int ID
    {
        get { return id; }
        set { id = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    
    public string Action
    {
        get{ return action;}
        set{ action = value;}
    }
    
    public int Effect
    {
        get { return effect; }
        set { effect = value; }
    }
}

// 死亡效果数据表
public class DieEffectTable
{
    // 表数据
    public static List<ResDieEffect> datas = new List<ResDieEffect>();
    private static LuaTable luaTable = null;
    
    public static string CSVText
    {
        get
        {
            TextAsset asset = Resources.Load<TextAsset>("Table/Text/DieEffect");
            if (asset != null)
                return asset.text;

            return null;
        }
    }
    
    public static void Load(string text)
    {
        List<ResDieEffect> listTmp = new List<ResDieEffect>();
        listTmp = TableLoader<ResDieEffect>.LoadFromText(text);
        Init(listTmp);
    }
    public static void Init(List<ResDieEffect> temps)
    {
        for (int i = 0; i < temps.Count; i++)
        {
            datas.Add(temps[i]);
        }
    }

    /// <summary>
    /// Only triggers the load when the list is empty; it returns nothing.
    /// </summary>
    public static void Get()
    {
        if (datas.Count <= 0)
        {
            Load(CSVText);
        }
    }

    public static ResDieEffect GetEffect(string ainSkeleton, string action)
    {
        if (datas.Count <= 0)
        {
            Load(CSVText);
        }
        // Returns the first row whose Name and Action both equal the arguments (ordinal,
        // case-sensitive string equality), or null if none does.
        return datas.Find(rhs => rhs.Name == ainSkeleton && rhs.Action == action);
    }

    public static LuaTable GetLuaTable()
    {
        // Nothing in this class resets luaTable, and this does not load the list first, so call
        // Get beforehand.
        if(luaTable == null)
        {
            luaTable = Util.ParseDieEffectListToLuatable(datas);
        }
        
        return luaTable;
    }
}
